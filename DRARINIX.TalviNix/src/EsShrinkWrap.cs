#region

using System;
using System.Collections.Generic;
using DRARINIX.MelveTor;
using UnifiedInterop;
using PLMComponents.Parasolid.PK_.Unsafe;
using DRARINIX.MathUtil;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.CADDocuments;
using Document = DRARINIX.CADDocuments.Document;

#endregion

namespace DRARINIX.TalviNix
{
	public partial class EsShrinkWrap : IDisposable
	{

		/// <summary>
		/// Defaults for a run. _nThreads is passed to GenerateShrinkWrapBody as the number of
		/// section planes. _tolerance is the sewing tolerance for the exact body. _aTolerance is an
		/// angle in radians whose cosine limits edge turns in NeedSplit. _level both scales
		/// _minDist and bounds the slope change that makes a profile redundant.
		/// </summary>
		public EsShrinkWrap()
		{
			_nThreads = 100;
			_tolerance = 0.000001;
			_aTolerance = 0.8;
			_level = 5;
			_axis = null;
			_byAngle = false;
			_smoothLevel = 0;
			_minDist = 0;
			_includingSheet = false;
			_convertToExactSolid = false;
			_byPart = false;
			_PSID = -1;
			_folderItemNodeExact = null;
			_folderItemNodeTess = null;
			_progress = null;
			_createInSameDoc = false;
		}

		/// <summary>
		/// Takes the same options from the caller. _minDist is not set here because each run
		/// derives it from the plane spacing. The folder, progress and body-tag fields are filled
		/// in during a run.
		/// </summary>
		public EsShrinkWrap(int nThreads, double tolerance, double aTolerance, int level, EsVector axis, bool byAngle, 
			int smoothLevel, bool includingSheet, bool convertToExactSolid, bool byPart, bool createInSameDoc)
		{
			_nThreads = nThreads;
			_tolerance = tolerance;
			_aTolerance = aTolerance;
			_level = level;
			_axis = axis;
			_byAngle = byAngle;
			_smoothLevel = smoothLevel;
			_includingSheet = includingSheet;
			_convertToExactSolid = convertToExactSolid;
			_byPart = byPart;
			_PSID = -1;
			_folderItemNodeExact = null;
			_folderItemNodeTess = null;
			_progress = null;
			_createInSameDoc = createInSameDoc;
		}

        /// <summary>
        /// Scale applied only to the bounding box written on the tessellation node. The vertex
        /// coordinates, volume, area and centre are written unscaled.
        /// </summary>
        public double CONVT_FACT
        {
            get { return m_dConversionFactor; }
            set { m_dConversionFactor = value; }
        }

        /// <summary>
        /// A profile vertex in integer section coordinates: frame units divided by the frame's x
        /// extent, times 10000. id points into the section's 3D point list. deleted marks points
        /// dropped by the hull sort or by simplification. angle is set by SortByAngle, and index is
        /// the global vertex number set by GenerateIndexes.
        /// </summary>
        private class EsPrfPoint
		{
			public int x;
			public int y;
			public int id;
			public bool deleted;
			public double angle;

			public int index;

			public EsPrfPoint()
			{
				x = 0;
				y = 0;
				id = -1;
				deleted = false;
				angle = 0;

				index = -1;
			}

			public EsPrfPoint(int x_, int y_, int id_)
			{
				x = x_;
				y = y_;
				id = id_;
				deleted = false;
				angle = 0;

				index = -1;
			}

			public EsPrfPoint(int x_, int y_, int id_, bool deleted_)
			{
				x = x_;
				y = y_;
				id = id_;
				deleted = deleted_;
				angle = 0;

				index = -1;
			}

			/// <summary>
			/// Copies every field, including index and angle. GenerateIndexes uses this to close a
			/// loop with a vertex that shares its first vertex's number.
			/// </summary>
			public EsPrfPoint(EsPrfPoint point)
			{
				x = point.x;
				y = point.y;
				id = point.id;
				deleted = point.deleted;
				angle = point.angle;

				index = point.index;
			}
		}

		/// <summary>
		/// Graham scan over integer points. The lowest point becomes the pivot and the rest are
		/// sorted by angle around it; all but the farthest of any collinear points are marked
		/// deleted and squashed out, and then only left turns are kept. points is the caller's own
		/// list, so the deleted flags land on the caller's objects and the hull holds those same
		/// objects.
		/// </summary>
		private class EsConvexPolygonGenerator
		{
			private List<EsPrfPoint> points;
			/// <summary>
			/// Positions into points, reordered by the sort; the scan works on these instead of
			/// moving the points themselves.
			/// </summary>
			private List<int> iPoints;
			/// <summary>
			/// Counts collinear comparisons made by Compare; while it stays zero, Squash is
			/// skipped.
			/// </summary>
			private int nDeleted;

			public EsConvexPolygonGenerator()
			{
				points = new List<EsPrfPoint>();
				iPoints = new List<int>();
				nDeleted = 0;
			}

			private void Swap(int i, int j)
			{
				var temp = iPoints[i];
				iPoints[i] = iPoints[j];
				iPoints[j] = temp;
			}

			/// <summary>
			/// Puts the pivot at iPoints[0]: the smallest y and, among equal y, the largest x.
			/// Every other point then lies at an angle in (0, π] from it, counted counterclockwise
			/// from +x. Swapping with position min works only because iPoints is still in identity
			/// order here.
			/// </summary>
			private void FindLowest()
			{
				var min = 0;
				var count = points.Count;
				for (int i = 1; i < count; i++)
				{
					if (points[i].y < points[min].y)
					{
						min = i;
					}
					else if (points[i].y == points[min].y)
					{
						if (points[i].x > points[min].x)
						{
							min = i;
						}
					}
				}
				Swap(0, min);
			}

			/// <summary>
			/// 如果y增加方向与顺时针方向一致，返回值大于0;
			/// 如果y增加方向与逆时针方向一致，返回值小于0;
			/// -0.5<返回值<0.5，则认为返回值为0;
			/// </summary>
			private int AreaSign(int a, int b, int c)
			{
				// Twice the signed area of a, b and c, which are indices into points, not
				// positions in iPoints. The 1.0 factors make the products double, so large
				// coordinates cannot overflow int. With integer input the result is whole, so the
				// ±0.5 limits only separate positive, negative and zero. For a=(0,0), b=(10,0),
				// c=(0,10) it is 100, so c lies left of a→b and the result is 1.
				double area2 = 1.0 * (points[b].x - points[a].x) * (points[c].y - points[a].y) -
							   1.0 * (points[c].x - points[a].x) * (points[b].y - points[a].y);

				if (area2 > 0.50)
				{
					return 1;
				}

				if (area2 < -0.50)
				{
					return -1;
				}

				return 0;
			}

			/// <summary>
			/// 如果y增加方向与逆时针方向一致，返回值大于0;
			/// 如果y增加方向与顺时针方向一致，返回值小于0;
			/// 如果:[-0.5, 0.5], 则AreaSign为0，不能判断，故返回值也为0;
			/// </summary>
			private bool Left(int a, int b, int c)
			{
				// Collinear points are not a left turn, so ConvexPolygon pops the middle one of
				// three points on a line.
				return AreaSign(a, b, c) > 0;
			}

			/// <summary>
			/// Stable compaction of iPoints. Positions whose point is marked deleted are dropped
			/// and the rest keep their sorted order. The pivot at position 0 is never passed to
			/// Compare, so it is never marked.
			/// </summary>
			private void Squash()
			{
				int ato = 0;
				int afrom = 0;
				var count = iPoints.Count;
				for (ato = 0, afrom = 0; afrom < count; afrom++)
				{
					if (points[iPoints[afrom]].deleted == false)
					{
						if (afrom > ato)
						{
							iPoints[ato] = iPoints[afrom];
						}

						ato++;
					}
				}

				iPoints.RemoveRange(ato, count - ato);
			}

			/// <summary>
			/// Scans the sorted positions with a stack of point indices. A candidate is pushed when
			/// it makes a strict left turn with the top two; otherwise the top is popped and the
			/// same candidate is tried again. At least two positions must remain after Squash.
			/// </summary>
			private Stack<int> ConvexPolygon()
			{
				Stack<int> hull = new Stack<int>();
				hull.Push(iPoints[0]);
				hull.Push(iPoints[1]);
				var pi = 2;
				int area1, area2;
				var count = iPoints.Count;

				while (pi < count)
				{
					// When pops leave fewer than two entries, the next candidate is pushed without
					// a test to restore a pair. If that candidate is the last point, the scan
					// stops without it.
					if (hull.Count < 2)
					{
						if (pi >= (count - 1))
						{
							break;
						}
						else
						{
							hull.Push(iPoints[pi++]);
						}
					}

					// Here area1 and area2 hold point indices, the second entry and the top of the
					// stack. They are read by popping and pushed straight back.
					area2 = hull.Pop();
					area1 = hull.Pop();
					hull.Push(area1);
					hull.Push(area2);
					if (Left(area1, area2, iPoints[pi]))
					{
						hull.Push(iPoints[pi++]);
					}
					else
					{
						hull.Pop();
					}

				}

				return hull;
			}

			/// <summary>
			/// -1, 如果i,j在第0点的逆时针方向
			///  1，如果i,j在第0点的顺时针方向
			///  0，如果i,j与第0点共线
			/// </summary>
			public int Compare(int i, int j)
			{
				// Orders i and j by angle around the pivot: i comes first when j lies left of
				// pivot→i. For collinear points it also marks the nearer one deleted, judged by x
				// and y distance from the pivot, so only the farthest point on each ray survives
				// Squash. Exact duplicates keep the one with the larger id, or keep j when the ids
				// are equal.
				var sign = AreaSign(iPoints[0], i, j);

				if (sign > 0)
				{
					return -1;
				}

				if (sign < 0)
				{
					return 1;
				}

				var diffOfX = Math.Abs(points[i].x - points[iPoints[0]].x) -
							  Math.Abs(points[j].x - points[iPoints[0]].x);
				var diffOfY = Math.Abs(points[i].y - points[iPoints[0]].y) -
							  Math.Abs(points[j].y - points[iPoints[0]].y);
				// Counted for every collinear pair, including repeats, because the insertion sort
				// may compare the same pair more than once.
				nDeleted++;

				if (diffOfX < 0 || diffOfY < 0)
				{
					points[i].deleted = true;
					return -1;
				}

				if (diffOfX > 0 || diffOfY > 0)
				{
					points[j].deleted = true;
					return 1;
				}
				else
				{
					//对于凸多边形，对于重复点的处理需要另外处理
					//这里简化处理
					if (points[i].id > points[j].id)
					{
						points[j].deleted = true;
					}
					else
					{
						points[i].deleted = true;
					}
					return 0;
				}
			}

			/// <summary>
			/// Insertion sort of positions 1 to Count-1 using Compare; position 0 holds the pivot
			/// and stays put. A pair found out of order is swapped, and the moved item is walked
			/// back toward position 1 while it still compares before its neighbour.
			/// </summary>
			private void Sort()
			{
				var n = iPoints.Count - 1;

				//只有二个点，不需要排序
				//本算法不能保证排序后的第一个点必须在最后一个点的顺时针方向
				//可能有多个点会在第一个点上重复
				//比如给定的点最小x为一个点，最小y为另一个点，则程序自动排序后，如果为顺时针方向排序，则其中一个会放到第一位置，而
				//另一个放到最后面;
				for (var j = 1; j < n; ++j)
				{
					if (Compare(iPoints[j], iPoints[j + 1]) <= 0)
					{
						continue;
					}

					Swap(j, j + 1);

					for (var k = j; k > 1; --k)
					{
						if (Compare(iPoints[k], iPoints[k - 1]) < 0)
						{
							Swap(k, k - 1);
						}
						else
						{
							break;
						}
					}
				}
			}

			/// <summary>
			/// Returns the hull counterclockwise, starting at the pivot. With fewer than three
			/// points the input is copied unchanged, so one or two crossings still make a profile.
			/// The return value is the number of points written to cvxPolygon, zero only for an
			/// empty input.
			/// </summary>
			public int CreateConvexPolygon(List<EsPrfPoint> pnts, ref List<EsPrfPoint> cvxPolygon)
			{
				cvxPolygon.Clear();
				var n = pnts.Count;
				if (n < 3)
				{
					for (int i = 0; i < n; i++)
					{
						cvxPolygon.Add(pnts[i]);
					}
					return cvxPolygon.Count;
				}

				// The caller's list is used as it is; its points receive their deleted flags from
				// Compare.
				points = pnts;
				iPoints = new List<int>();

				for (int i = 0; i < points.Count; i++)
				{
					iPoints.Add(i);
				}

				nDeleted = 0;
				FindLowest();
				Sort();
				if (nDeleted > 0)
				{
					Squash();
				}

				Stack<int> hull = ConvexPolygon();
				while (hull.Count > 0)
				{
					var index = hull.Pop();
					cvxPolygon.Add(points[index]);
				}
				// Popping yields the stack top first, so reversing puts the pivot first and the
				// vertices in scan order.
				cvxPolygon.Reverse();
				return cvxPolygon.Count;
			}
		}

		/// <summary>
		/// One section's hull. origin is the point on the wrap axis where its plane lies. index is
		/// the slot in the section point array that the vertex ids refer to.
		/// </summary>
		private class EsCVXProfile
		{
			public EsPoint origin;
			public List<EsPrfPoint> cvxPolygon;
			public int index;

			public EsCVXProfile()
			{
				origin = new EsPoint();
				index = -1;
				cvxPolygon = new List<EsPrfPoint>();
			}

			public EsCVXProfile(EsPoint origin_, int index_)
			{
				origin = origin_;
				index = index_;
				cvxPolygon = new List<EsPrfPoint>(); ;
			}
		}

		/// <summary>
		/// A facet group for the tessellation node. type is either the tessellation triangle value,
		/// with exactly three global vertex numbers, or StripTypeTriangleFan, with the vertex
		/// numbers of a cap polygon.
		/// </summary>
		private class EsStrip
		{
			public int type;
			public List<int> idxVertices;

			public EsStrip()
			{
				type = -1;
				idxVertices = new List<int>();
			}

        }

        /// <summary>
        /// Must differ from the triangle type's integer value, because both are case labels of the
        /// same switch in CreateFaceSetNode and ComputeVolumeAndArea. It is mapped to the
        /// tessellation fan type only when the node is written.
        /// </summary>
        private const int StripTypeTriangleFan = 1;

        int _nThreads;
		double _tolerance;
		double _aTolerance;
		int _level;
		EsVector _axis;
		bool _byAngle;
		private int   _smoothLevel;
		/// <summary>
		/// Edge length, in integer profile units, up to which SimplifyAlongThreadDirection treats
		/// consecutive hull edges as one run. CreateLocationsOfSectionPlanes sets it from the plane
		/// spacing.
		/// </summary>
		private int   _minDist;
		bool _includingSheet;
		bool _convertToExactSolid;
		bool _byPart;

        /// <summary>
        /// Tag of the exact body made by CreateFaceSetNode, or -1. Callers reset it before each
        /// face set and add the body to the tree only when it is positive.
        /// </summary>
        int _PSID;
        /// <summary>
        /// Folders shared by all parts of a by-part run. They are created on first use and cleared
        /// only by Dispose.
        /// </summary>
        FolderItemNode _folderItemNodeExact;
        FolderItemNode _folderItemNodeTess;
		/// <summary>
		/// Created and shown only by the public ShrinkWrapBodys. The private steps call it without
		/// a null check, so they must run inside that call.
		/// </summary>
		DRARINIXProgress _progress;
		bool _createInSameDoc;

		/// <summary>
		/// Result of GenerateShrinkWrapBody. profilePoints[s] lists the 3D points of section slot
		/// s, and cvxProfiles and strips index into it. smallestBox is the bodies' box in the wrap
		/// frame; box is their world box.
		/// </summary>
		private class EsShrinkWrapBody
		{
			public List<EsPoint>[] profilePoints;
			public List<EsCVXProfile> cvxProfiles;
			public List<EsStrip> strips;

			public EsPoint origin;
			public EsVector xAxis;
			public EsVector yAxis;
			public EsVector zAxis;
			public Box3D smallestBox;
			public Box3D box;

			public EsShrinkWrapBody()
			{
				profilePoints = null;
				cvxProfiles = null;
				strips = null;
				origin = null;
				xAxis = null;
				yAxis = null;
				zAxis = null;

				smallestBox = new Box3D();
				box = new Box3D();
			}
		}

		/// <summary>
		/// Tags reported as transformed while bodies are collected. They are emptied by
		/// DeleteAllBodies at the end of the public ShrinkWrapBodys and in Dispose.
		/// </summary>
		private DRARINIXTransBodyList m_TransBodyList = new DRARINIXTransBodyList() ;
		private double m_dConversionFactor = 1.0;

        /// <summary>
        /// Adds tag psID as a named entity node under a file node and moves the body into the new
        /// document's partition. A tag of zero or less adds nothing.
        /// </summary>
        public void AddEntityIntoTree(Document newDocument, FileItemNode fileItemNode, int psID, string name)
        {
            if (psID > 0)
            {
                var exchange = newDocument.GetMelveTorObject();
                var isCreated = false;
                var entityNode =
                    exchange.CreateNewNode(fileItemNode, NODETYPE.PLMNODE_ENTITY, name, ref isCreated)
                        as DRARINIX.CybeLor.EntityItemNode;
                entityNode.AddEntity((uint)psID);
                entityNode.AddInternalProperty(PROPERTY.PARASOLID_ENTITY, name, UNITS.NONE, VALUE_TYPE.SINGLECHOICE);
                PsUtility.ChangePartition(psID, newDocument.GetDocumentPartition());
            }
        }

        /// <summary>
        /// Same as the file-node form but under a folder; it is used for the BodyPack folder of a
        /// by-part run.
        /// </summary>
        public void AddEntityIntoTree(Document newDocument, FolderItemNode folderItemNode, int psID, string name)
        {
            if (psID > 0)
            {
                var exchange = newDocument.GetMelveTorObject();
                var isCreated = false;
                var entityNode =
                    exchange.CreateNewNode(folderItemNode, NODETYPE.PLMNODE_ENTITY, name, ref isCreated)
                        as DRARINIX.CybeLor.EntityItemNode;
                entityNode.AddEntity((uint)psID);
                entityNode.AddInternalProperty(PROPERTY.PARASOLID_ENTITY, name, UNITS.NONE, VALUE_TYPE.SINGLECHOICE);
                PsUtility.ChangePartition(psID, newDocument.GetDocumentPartition());
            }
        }

        /// <summary>
        /// Creates the named tessellation node that CreateFaceSetNode fills. It is hidden when an
        /// exact solid is also being made, so only one of the two shows.
        /// </summary>
        private void CreateAndAddTessBodyIntoTree(Document newDocument, FileItemNode fileItemNode, out TesselationItemNode TessBodyItemNode, string name)
        {
            var exchange = newDocument.GetMelveTorObject();
            var isCreated = false;
            TessBodyItemNode =
                exchange.CreateNewNode(fileItemNode, NODETYPE.PLMNODE_TESSELATION, name, ref isCreated) as TesselationItemNode;
            TessBodyItemNode.AddInternalProperty(PROPERTY.PARASOLID_ENTITY, name, UNITS.NONE, VALUE_TYPE.SINGLECHOICE);
			if (_convertToExactSolid)
			{ 
				TessBodyItemNode.SetVisible(0);
			}
			else
			{
				TessBodyItemNode.SetVisible(1);
			}
            TessBodyItemNode.SetEsDataSubtype(ESDATASUBTYPE.ESDATASUBTYPE_TESSFACESET);
        }

        /// <summary>
        /// Folder-parent form of the method above, used for each part under the TessPack folder.
        /// </summary>
        private void CreateAndAddTessBodyIntoTree(Document newDocument, FolderItemNode folderItemNode, out TesselationItemNode TessBodyItemNode, string name)
        {
            var exchange = newDocument.GetMelveTorObject();
            var isCreated = false;
            TessBodyItemNode =
                exchange.CreateNewNode(folderItemNode, NODETYPE.PLMNODE_TESSELATION, name, ref isCreated) as TesselationItemNode;
            TessBodyItemNode.AddInternalProperty(PROPERTY.PARASOLID_ENTITY, name, UNITS.NONE, VALUE_TYPE.SINGLECHOICE);
			if (_convertToExactSolid)
			{
				TessBodyItemNode.SetVisible(0);
			}
			else
			{
				TessBodyItemNode.SetVisible(1);
			}
            TessBodyItemNode.SetEsDataSubtype(ESDATASUBTYPE.ESDATASUBTYPE_TESSFACESET);
        }

        private void CreateAndAddFolderItemIntoTree(Document newDocument, FileItemNode fileItemNode, out FolderItemNode folderItemNode, string name)
        {
            var exchange = newDocument.GetMelveTorObject();
            var isCreated = false;
            folderItemNode =
                exchange.CreateNewNode(fileItemNode, NODETYPE.PLMNODE_FOLDER, name, ref isCreated) as FolderItemNode;
            folderItemNode.AddInternalProperty(PROPERTY.PARASOLID_ENTITY, name, UNITS.NONE, VALUE_TYPE.SINGLECHOICE);
        }

        /// <summary>
        /// Appends the transformed tag of each entity node that GetNodesOfTypes returns for node,
        /// if its subtype is solid, or sheet when _includingSheet is set. Tags flagged as
        /// transformed also go into m_TransBodyList. The result counts entries already in the list,
        /// so it is true whenever the list is non-empty on return.
        /// </summary>
        private bool CollectSolidBodies(DRARINIXTreeNode node, ref List<int> collectedBodies)
        {
            if (node != null)
            {
                var nodeTypes = new List<NODETYPE>(1);
                nodeTypes.Add(NODETYPE.PLMNODE_ENTITY);
                var nodes = new Dictionary<DRARINIXTreeNode, NODETYPE>();
                node.GetNodesOfTypes(nodeTypes, true, ref nodes);
                nodeTypes.Clear();

                foreach (var e in nodes)
                {
					var entityItemNode = e.Key as DRARINIX.CybeLor.EntityItemNode;
					if(entityItemNode.GetEsDataSubtype() == ESDATASUBTYPE.Solids)
					{
						var isTransed = false;
						var tag = entityItemNode.GetTransformedBodyTag(ref isTransed);
						collectedBodies.Add(tag);
						if (isTransed == true)
						{
							m_TransBodyList.AddBody(tag);
						}
					}
					else if(_includingSheet && entityItemNode.GetEsDataSubtype() == ESDATASUBTYPE.Sheets)
					{
						var isTransed = false;
						var tag = entityItemNode.GetTransformedBodyTag(ref isTransed);
						collectedBodies.Add(tag);
						if (isTransed == true)
						{
							m_TransBodyList.AddBody(tag);
						}
					}
                }
            }

            return collectedBodies.Count > 0;
        }

        /// <summary>
        /// Builds one body list per file node, in pre-order. A node's own entity children and the
        /// bodies of its folders go into its entry, and each child file node gets its own entry
        /// after it; names[i] is the node name for collectedBodies[i]. Unlike CollectSolidBodies,
        /// bodies are classed here by kernel body type, not by node subtype.
        /// </summary>
        private bool CollectSolidBodiesByPart(FileItemNode itemNode, ref List<List<int>> collectedBodies, ref List<string> names)
        {
            names.Add(itemNode.GetNodeName());
            collectedBodies.Add(new List<int>());
            // The entry's position is taken before the loop because recursion into child files
            // appends entries after it.
            var index = collectedBodies.Count - 1;
            for (int i = 0; i < itemNode.Nodes.Count; i++)
            {
                if (itemNode.Nodes[i] is DRARINIX.CybeLor.EntityItemNode)
                {
					var isTransed = false;
					int tag = ((DRARINIX.CybeLor.EntityItemNode)itemNode.Nodes[i]).GetTransformedBodyTag(ref isTransed);
					// Transformed tags are recorded for deletion whether or not they are kept as a
					// solid or sheet.
					if (isTransed == true)
					{
						m_TransBodyList.AddBody(tag);
					}
                    if (PsUtility.IsSolidBody(tag))
                    {
                        collectedBodies[index].Add(tag);
                    }
                    else if (_includingSheet == true && PsUtility.IsSheetBody(tag))
                    {
                        collectedBodies[index].Add(tag);
                    }
                }
                else if (itemNode.Nodes[i] is FileItemNode)
                {
                    CollectSolidBodiesByPart((FileItemNode)itemNode.Nodes[i], ref collectedBodies, ref names);
                }
                else if (itemNode.Nodes[i] is FolderItemNode)
                {
                    var tempCollectedBodies = new List<int>();
                    CollectSolidBodies((DRARINIXTreeNode)itemNode.Nodes[i], ref tempCollectedBodies);
                    collectedBodies[index].AddRange(tempCollectedBodies);
                }
            }

            return collectedBodies.Count > 0;
        }

        /// <summary>
        /// Builds x and y perpendicular to zAxis by crossing it with the world axis on which it has
        /// the smallest absolute component; that axis cannot be parallel to a non-zero zAxis. For
        /// zAxis (0,0,1) the chosen vector is (1,0,0), x = (0,1,0) and y = z × x = (-1,0,0), a
        /// right-handed frame. x and y are not normalized here; the caller normalizes them.
        /// </summary>
        private void CreateCoordinateSystem(EsVector zAxis, ref EsVector xAxis, ref EsVector yAxis)
        {
            var standardVector = new EsVector();
            if (Math.Abs(zAxis.i) <= Math.Abs(zAxis.j) && Math.Abs(zAxis.i) <= Math.Abs(zAxis.k))
            {
                standardVector.i = 1;
                standardVector.j = 0;
                standardVector.k = 0;
            }
            else if (Math.Abs(zAxis.j) <= Math.Abs(zAxis.i) && Math.Abs(zAxis.j) <= Math.Abs(zAxis.k))
            {
                standardVector.i = 0;
                standardVector.j = 1;
                standardVector.k = 0;
            }
            else
            {
                standardVector.i = 0;
                standardVector.j = 0;
                standardVector.k = 1;
            }

            xAxis.coord = VectorMath.VectorCross(zAxis.coord, standardVector.coord);
            yAxis.coord = VectorMath.VectorCross(zAxis.coord, xAxis.coord);
        }

        /// <summary>
        /// The wrap frame and the box of the bodies in it. The frame's origin is the world origin
        /// and its z axis is the wrap axis; without an axis it is the world axis along which the
        /// bodies extend furthest, so that the sections run along the body's length. The box holds
        /// the corners of the bodies' world box taken into the frame.
        /// </summary>
        private void ComputeSmallestBoundingBox(List<int> collectedBodies, EsVector axis, ref EsPoint origin, ref EsVector xAxis,
                                                ref EsVector yAxis, ref EsVector zAxis, ref Box3D box)
        {
            var bodies = new TOPOL_t[collectedBodies.Count];
            for (var i = 0; i < collectedBodies.Count; i++)
            {
                bodies[i] = new TOPOL_t(collectedBodies[i]);
            }
            var worldBox = PsUtility.GetEntitiesBoundingBox(bodies);
            var extents = new double[] { worldBox.xmax - worldBox.xmin, worldBox.ymax - worldBox.ymin, worldBox.zmax - worldBox.zmin };
            if (axis != null && VectorMath.VectorMagnitude(axis.coord) > 0)
            {
                zAxis.coord = (double[])axis.coord.Clone();
            }
            else
            {
                // Without an axis, the frame z is the world axis with the largest extent, with
                // ties going to x, then y. Extents (10, 40, 40) pick y.
                var longest = extents[0] >= extents[1] && extents[0] >= extents[2] ? 0 : (extents[1] >= extents[2] ? 1 : 2);
                zAxis.coord = new double[3];
                zAxis.coord[longest] = 1;
            }
            // The clone above keeps the caller's axis unchanged. Normalizing here makes the box
            // coordinates below true distances.
            Vector.Normalize(ref zAxis.coord);
            CreateCoordinateSystem(zAxis, ref xAxis, ref yAxis);
            Vector.Normalize(ref xAxis.coord);
            Vector.Normalize(ref yAxis.coord);
            // With the origin at world zero, w below is the offset along zAxis that
            // CreateLocationsOfSectionPlanes uses to place planes.
            origin = new EsPoint(0, 0, 0);

            box = new Box3D();
            // The bounds start inverted so the first corner sets every one of them.
            box.xmin = box.ymin = box.zmin = double.MaxValue;
            box.xmax = box.ymax = box.zmax = double.MinValue;
            // The frame box encloses all eight corners of the world box. For an axis not along a
            // world axis it can therefore be larger than the bodies.
            foreach (var x in new[] { worldBox.xmin, worldBox.xmax })
            {
                foreach (var y in new[] { worldBox.ymin, worldBox.ymax })
                {
                    foreach (var z in new[] { worldBox.zmin, worldBox.zmax })
                    {
                        var corner = new double[] { x, y, z };
                        var u = VectorMath.VectorDot(corner, xAxis.coord);
                        var v = VectorMath.VectorDot(corner, yAxis.coord);
                        var w = VectorMath.VectorDot(corner, zAxis.coord);
                        box.xmin = Math.Min(box.xmin, u);
                        box.xmax = Math.Max(box.xmax, u);
                        box.ymin = Math.Min(box.ymin, v);
                        box.ymax = Math.Max(box.ymax, v);
                        box.zmin = Math.Min(box.zmin, w);
                        box.zmax = Math.Max(box.zmax, w);
                    }
                }
            }
        }

        /// <summary>
        /// The points where the bodies' edges cross the section plane through location with normal
        /// zAxis: each edge is followed in 16 steps of its interval, and a step whose ends lie on
        /// either side of the plane gives the point between them on the plane.
        /// </summary>
        private unsafe void CreatePointsOnSectionPlane(List<int> collectedBodies, EsPoint location, EsVector xAxis, EsVector zAxis,
                                                      ref List<EsPoint> points)
        {
            // A curve that crosses the plane and comes back within one step leaves both samples on
            // one side and gives no point, so this count sets how fine the sampling is.
            const int steps = 16;
            foreach (var body in collectedBodies)
            {
                var edges = new List<int>();
                PsUtility.GetEdgeList(body, ref edges);
                foreach (var edge in edges)
                {
                    CURVE_t curve;
                    CLASS_t curveClass;
                    INTERVAL_t interval;
                    LOGICAL_t sense;
                    // An edge whose geometry cannot be read is skipped. One whose curve fails to
                    // evaluate is cut short at that step.
                    if (EDGE.ask_geometry((EDGE_t)edge, LOGICAL_t.@true, &curve, &curveClass, null, &interval, &sense) != ERROR.code_t.no_errors)
                    {
                        continue;
                    }
                    double[] previous = null;
                    var previousSide = 0.0;
                    for (var step = 0; step <= steps; step++)
                    {
                        VECTOR_t point;
                        var t = interval.value[0] + (interval.value[1] - interval.value[0]) * step / steps;
                        if (CURVE.eval(curve, t, 0, &point) != ERROR.code_t.no_errors)
                        {
                            break;
                        }
                        var current = new double[] { point.coord[0], point.coord[1], point.coord[2] };
                        // Signed distance of the sample from the plane through location; its sign
                        // gives the sample's side.
                        var side = VectorMath.VectorDot(VectorMath.VectorSubtract(current, location.coord), zAxis.coord);
                        // A step that starts exactly on the plane is not counted, but one that
                        // ends on it is. A sample lying on the plane therefore gives one point,
                        // from the step that reaches it.
                        if (previous != null && ((previousSide < 0 && side >= 0) || (previousSide > 0 && side <= 0)))
                        {
                            // Linear interpolation by the side values. With previousSide -2 and
                            // side 6, f = -2 / -8 = 0.25, a quarter of the way from the previous
                            // sample.
                            var f = previousSide / (previousSide - side);
                            points.Add(new EsPoint(previous[0] + f * (current[0] - previous[0]), previous[1] + f * (current[1] - previous[1]),
                                previous[2] + f * (current[2] - previous[2])));
                        }
                        previous = current;
                        previousSide = side;
                    }
                }
            }
        }

        /// <summary>
        /// Fills points with nPlanes evenly spaced locations along zAxis, from box.zmin + 0.00001
        /// to box.zmax - 0.00001, and returns nPlanes. It returns -1 and leaves points untouched
        /// when fewer than two planes are asked for. It also sets _minDist, which
        /// SmoothBodyAlongWrapDirection reads later.
        /// </summary>
        private int CreateLocationsOfSectionPlanes(int nPlanes, EsPoint origin, EsVector zAxis, Box3D box, ref EsPoint[] points)
        {
            if (nPlanes < 2)
            {
                return -1;
            }

            // For zmin 0, zmax 1 and 101 planes, space is 0.99998 / 100 = 0.0099998, giving planes
            // at 0.00001, 0.0100098, up to 0.99999. The first and last planes thus lie just inside
            // the box.
            var space = (box.zmax - box.zmin - 0.00002) / (nPlanes - 1);
            var t = box.zmin + 0.00001;
            for (var n = 0; n < nPlanes; n++)
            {
                // origin is the world origin, so t matches the z coordinates of the frame box.
                points[n] = new EsPoint(zAxis.i * t + origin.X, zAxis.j * t + origin.Y, zAxis.k * t + origin.Z);
                t += space;
            }

            // Converts the spacing to profile units (frame units / delta * 10000) times _level.
            // Spacing 0.01, delta 2 and _level 5 give 0.025, so _minDist is 250, five plane
            // spacings of 50 units. The 0.05 cap keeps _minDist at 500 or less.
            var delta = box.xmax - box.xmin;
            space *= _level / delta;
            if (space > 0.05)
            {
                space = 0.05;
            }

            _minDist = (int)(space * 10000);
            return nPlanes;
        }

        /// <summary>
        /// Maps each world point into the frame at origin, the section's plane location, by
        /// inverting the matrix whose columns are the axes and the origin. It keeps the in-plane x
        /// and y and stores them as integers in units of scale / 10000, truncated toward zero;
        /// local x 0.5 with scale 2 becomes 2500. id is the point's position in points. The return
        /// value counts everything in prfPoints, including earlier entries.
        /// </summary>
        private int TransformPoints(List<EsPoint> points, double scale, EsPoint origin, EsVector xAxis, EsVector yAxis, EsVector zAxis, ref List<EsPrfPoint> prfPoints)
        {
            var tMatrix = new double[,] { { xAxis.i, yAxis.i, zAxis.i, origin.X }, { xAxis.j, yAxis.j, zAxis.j, origin.Y }, { xAxis.k, yAxis.k, zAxis.k, origin.Z }, { 0, 0, 0, 1 } };
            var ctMatrix = new double[4, 4];
            Matrix4X4.GetInverseMatrix(tMatrix, ref ctMatrix);
            for (var i = 0; i < points.Count; i++)
            {
                var temp = Matrix4X4.TransformPoint(ctMatrix, points[i].coord);
                prfPoints.Add(new EsPrfPoint((int)(temp[0] / scale * 10000), (int)(temp[1] / scale * 10000), i));
            }

            return prfPoints.Count;
        }

        /// <summary>
        /// Sets each vertex's angle about the vertex centroid, in [0, 2π) from +x, and rotates the
        /// list so the smallest angle comes first; the cyclic order is unchanged. On a
        /// counterclockwise hull of three or more vertices the angles then rise along the list.
        /// GenerateStrips relies on that order, and AreThreePolyGonLinear matches vertices by
        /// position in it.
        /// </summary>
        private void SortByAngle(ref List<EsPrfPoint> points)
        {
            var n = points.Count;
            if (n > 1)
            {
                var aveX = 0.0;
                var aveY = 0.0;
                for (var i = 0; i < n; i++)
                {
                    aveX = aveX + points[i].x;
                    aveY = aveY + points[i].y;
                }
                aveX = aveX / n;
                aveY = aveY / n;

                var smallestIdx = 0;
                var smallestAngle = 1000.0;
                for (var i = 0; i < n; i++)
                {
                    var dx = points[i].x - aveX;
                    var dy = points[i].y - aveY;
                    var len = Math.Sqrt(dx * dx + dy * dy);

                    // Acos gives [0, π], and a negative dy mirrors the angle into (π, 2π). A
                    // vertex exactly at the centroid gives NaN, which never beats smallestAngle.
                    var angle = Math.Acos(dx / len);
                    if (dy < 0)
                    {
                        angle = 2 * Math.PI - angle;
                    }
                    points[i].angle = angle;

                    if (angle<smallestAngle)
                    {
                        smallestIdx = i;
                        smallestAngle = angle;
                    }
                }

                if (smallestIdx != 0)
                {
                    //从smallestIdx后的点开始到smallestIdx结束
                    var temp = new List<EsPrfPoint>();
                    for (var i = 0; i < n; i++)
                    {
                        // Copies n vertices starting at smallestIdx and wrapping past the end;
                        // with n = 4 and smallestIdx 2 the order is 2, 3, 0, 1.
                        temp.Add(points[(smallestIdx % n)]);
                        smallestIdx++;
                    }
                    points = temp;
                }
            }
        }

        /// <summary>
        /// True for the same vertex count with identical integer coordinates in the same order. A
        /// rotated copy of the same polygon counts as different.
        /// </summary>
        private bool AreTwoPolyGonSame(List<EsPrfPoint> polygon1, List<EsPrfPoint> polygon2)
        {
            var nVertices = polygon1.Count;
            var nVertices1 = polygon2.Count;
            if (nVertices != nVertices1)
            {
                return false;
            }

            for (var i = 0; i < nVertices; i++)
            {
                if (polygon1[i].x != polygon2[i].x || polygon1[i].y != polygon2[i].y)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The middle profile is redundant when, at every vertex position, the x and y change per
        /// section step from profile1 to profile2 and from profile2 to profile3 differ by at most
        /// _level profile units. For example, x values 100, 130 and 160 at sections 0, 3 and 6 give
        /// slopes 10 and 10. Vertices are matched by position, so the lists must all start at their
        /// smallest angle.
        /// </summary>
        private bool AreThreePolyGonLinear(EsCVXProfile profile1, EsCVXProfile profile2, EsCVXProfile profile3)
        {
            var nVertices1 = profile1.cvxPolygon.Count;
            var nVertices2 = profile2.cvxPolygon.Count;
            var nVertices3 = profile3.cvxPolygon.Count;
            if (nVertices1 != nVertices2 || nVertices2 != nVertices3)
            {
                return false;
            }

            for (var i = 0; i < nVertices1; i++)
            {
                // Section slots grow along the profile list, so these steps are positive.
                var deltaZ1 = profile2.index - profile1.index;
                var deltaZ2 = profile3.index - profile2.index;

                //为减少离散度，采用整数
                var deltaX1 = (profile2.cvxPolygon[i].x - profile1.cvxPolygon[i].x) / deltaZ1;
                var deltaY1 = (profile2.cvxPolygon[i].y - profile1.cvxPolygon[i].y) / deltaZ1;
                var deltaX2 = (profile3.cvxPolygon[i].x - profile2.cvxPolygon[i].x) / deltaZ2;
                var deltaY2 = (profile3.cvxPolygon[i].y - profile2.cvxPolygon[i].y) / deltaZ2;

                if (Math.Abs(deltaX2 - deltaX1) > _level || Math.Abs(deltaY2 - deltaY1) > _level)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Keeps the first profile and, from each run of consecutive profiles with identical
        /// polygons, only the first and last. Here a true entry in deleted marks a profile to keep.
        /// Profiles A A A B keep positions 0, 2 and 3. Returns the new count.
        /// </summary>
        private int SimplifyProfiles1(ref List<EsCVXProfile> cvxProfiles)
        {
            var n = cvxProfiles.Count;
            if (n < 3)
            {
                return n;
            }

            var idx = 0;
            var deleted = new bool[n];
            deleted[0] = true;
            for (var i = 1; i < n; i++)
            {
                if (AreTwoPolyGonSame(cvxProfiles[idx].cvxPolygon, cvxProfiles[i].cvxPolygon))
                {
                    if (i == n - 1)
                    {
                        deleted[i] = true;
                        continue;
                    }

                    deleted[i] = false;
                    continue;
                }

                deleted[i - 1] = true;
                deleted[i] = true;
                idx = i;
            }

            // Compacts in place: position 0 always stays, and the kept entries move down in order.
            var k = 1;
            for (var i = 1; i < n; i++)
            {
                if (deleted[i])
                {
                    if (k != i)
                    {
                        cvxProfiles[k] = cvxProfiles[i];
                    }

                    k++;
                }
            }

            if (k < n)
            {
                cvxProfiles.RemoveRange(k, n - k);
            }

            return k;
        }

        /// <summary>
        /// Drops profiles that continue a linear trend. The first two profiles anchor the test.
        /// Each later profile that stays linear with the anchors replaces its predecessor, and a
        /// break makes the previous and current profiles the new anchors. Five mutually linear
        /// profiles reduce to positions 0 and 4. As above, a true entry marks a kept profile.
        /// </summary>
        private int SimplifyProfiles2(ref List<EsCVXProfile> cvxProfiles)
        {
            var n = cvxProfiles.Count;
            if (n < 3)
            {
                return n;
            }

            int idx1 = 0, idx2 = 1;
            var deleted = new bool[n];
            deleted[0] = true;
            deleted[1] = true;
            for (var i = 2; i < n; i++)
            {
                if (AreThreePolyGonLinear(cvxProfiles[idx1], cvxProfiles[idx2], cvxProfiles[i]))
                {
                    deleted[i - 1] = false;
                }
                else
                {
                    idx1 = i - 1;
                    idx2 = i;
                }
                deleted[i] = true;
            }

            var k = 1;
            for (var i = 1; i < n; i++)
            {
                if (deleted[i])
                {
                    if (k != i)
                    {
                        cvxProfiles[k] = cvxProfiles[i];
                    }

                    k++;
                }
            }

            if (k < n)
            {
                cvxProfiles.RemoveRange(k, n - k);
            }

            return k;
        }

        /// <summary>
        /// Numbers every vertex of every profile consecutively in list order, the same order
        /// CreateFaceSetNode writes the vertex buffer in. Each profile with two or more vertices
        /// then gets a closing copy of its first vertex, sharing its number, with angle + 2π so the
        /// strip walk can wrap round. A copy is appended on every call, so the profiles must pass
        /// through here only once.
        /// </summary>
        private void GenerateIndexes(ref List<EsCVXProfile> cvxProfiles)
        {
            var n = cvxProfiles.Count;
            var index = 0;
            for (var j = 0; j < n; j++)
            {
                var nVertices = cvxProfiles[j].cvxPolygon.Count;
                for (var i = 0; i < nVertices; i++)
                {
                    cvxProfiles[j].cvxPolygon[i].index = index++;
                }

                if (nVertices > 1)
                {
                    var temp = new EsPrfPoint(cvxProfiles[j].cvxPolygon[0]);
                    temp.angle = temp.angle + 2 * Math.PI;
                    cvxProfiles[j].cvxPolygon.Add(temp);
                }
            }
        }

        /// <summary>
        /// Joins two closed, angle-sorted loops, closing copies included, with triangles, advancing
        /// one loop per step. Each step advances the loop whose next vertex has the smaller angle
        /// jump from the other loop's current vertex. Once one loop reaches its closing copy, the
        /// other finishes alone. A pair therefore gives (n1 - 1) + (n2 - 1) triangles, for example
        /// 3 + 4 = 7 for loops of 3 and 4 vertices.
        /// </summary>
        private int GenerateStrips(List<EsPrfPoint> profile1, List<EsPrfPoint> profile2, ref List<EsStrip> strips)
        {
            var i1 = 0;
            var i2 = 0;
            var n1 = profile1.Count;
            var n2 = profile2.Count;
            while (i1 < n1 || i2 < n2)
            {
                if (i1 < (n1 - 1) && i2 < (n2 - 1))
                {
                    // d1 is the jump if profile2 advances and d2 the jump if profile1 advances;
                    // ties advance profile2.
                    var d1 = Math.Abs(profile2[i2 + 1].angle - profile1[i1].angle);
                    var d2 = Math.Abs(profile1[i1 + 1].angle - profile2[i2].angle);
                    if (d2 < d1)
                    {
                        var strip = new EsStrip();
                        strip.type = (int)TESSELATIONSTRIPTYPE.TESSELATIONSTRIPTYPE_TRIANGLE;
                        strip.idxVertices.Add(profile2[i2].index);
                        strip.idxVertices.Add(profile1[i1].index);
                        strip.idxVertices.Add(profile1[i1 + 1].index);
                        strips.Add(strip);
                        i1++;
                    }
                    else
                    {
                        var strip = new EsStrip();
                        strip.type = (int)TESSELATIONSTRIPTYPE.TESSELATIONSTRIPTYPE_TRIANGLE;
                        strip.idxVertices.Add(profile1[i1].index);
                        strip.idxVertices.Add(profile2[i2 + 1].index);
                        strip.idxVertices.Add(profile2[i2].index);
                        strips.Add(strip);
                        i2++;
                    }
                }
                else if (i1 < (n1 - 1))
                {
                    var strip = new EsStrip();
                    strip.type = (int)TESSELATIONSTRIPTYPE.TESSELATIONSTRIPTYPE_TRIANGLE;
                    strip.idxVertices.Add(profile2[i2].index);
                    strip.idxVertices.Add(profile1[i1].index);
                    strip.idxVertices.Add(profile1[i1 + 1].index);
                    strips.Add(strip);
                    i1++;
                }
                else if (i2 < (n2 - 1))
                {
                    var strip = new EsStrip();
                    strip.type = (int)TESSELATIONSTRIPTYPE.TESSELATIONSTRIPTYPE_TRIANGLE;
                    strip.idxVertices.Add(profile1[i1].index);
                    strip.idxVertices.Add(profile2[i2 + 1].index);
                    strip.idxVertices.Add(profile2[i2].index);
                    strips.Add(strip);
                    i2++;
                }
                else
                {
                    break;
                }
            }

            return strips.Count;
        }

        /// <summary>
        /// Same walk as GenerateStrips, but the choice compares 3D distances between candidate
        /// vertices. The distances are read from profilePoints by each profile's slot and each
        /// vertex's id, so the angle values play no part.
        /// </summary>
        private int GenerateStripsByDistance(List<EsPoint>[] profilePoints, EsCVXProfile cvxProfile1, EsCVXProfile cvxProfile2, ref List<EsStrip> strips)
        {
            var profile1 = cvxProfile1.cvxPolygon;
            var profile2 = cvxProfile2.cvxPolygon;
            var i1 = 0;
            var i2 = 0;
            var n1 = profile1.Count;
            var n2 = profile2.Count;
            while (i1 < n1 || i2 < n2)
            {
                if (i1 < (n1 - 1) && i2 < (n2 - 1))
                {
                    // d1 is the diagonal length if profile2 advances and d2 if profile1 advances;
                    // the shorter diagonal wins, ties again advancing profile2.
                    var d1 = Vector.Distance(profilePoints[cvxProfile2.index][profile2[i2 + 1].id].coord, profilePoints[cvxProfile1.index][profile1[i1].id].coord);
                    var d2 = Vector.Distance(profilePoints[cvxProfile1.index][profile1[i1 + 1].id].coord, profilePoints[cvxProfile2.index][profile2[i2].id].coord);
                    if (d2 < d1)
                    {
                        var strip = new EsStrip();
                        strip.type = (int)TESSELATIONSTRIPTYPE.TESSELATIONSTRIPTYPE_TRIANGLE;
                        strip.idxVertices.Add(profile2[i2].index);
                        strip.idxVertices.Add(profile1[i1].index);
                        strip.idxVertices.Add(profile1[i1 + 1].index);
                        strips.Add(strip);
                        i1++;
                    }
                    else
                    {
                        var strip = new EsStrip();
                        strip.type = (int)TESSELATIONSTRIPTYPE.TESSELATIONSTRIPTYPE_TRIANGLE;
                        strip.idxVertices.Add(profile1[i1].index);
                        strip.idxVertices.Add(profile2[i2 + 1].index);
                        strip.idxVertices.Add(profile2[i2].index);
                        strips.Add(strip);
                        i2++;
                    }
                }
                else if (i1 < (n1 - 1))
                {
                    var strip = new EsStrip();
                    strip.type = (int)TESSELATIONSTRIPTYPE.TESSELATIONSTRIPTYPE_TRIANGLE;
                    strip.idxVertices.Add(profile2[i2].index);
                    strip.idxVertices.Add(profile1[i1].index);
                    strip.idxVertices.Add(profile1[i1 + 1].index);
                    strips.Add(strip);
                    i1++;
                }
                else if (i2 < (n2 - 1))
                {
                    var strip = new EsStrip();
                    strip.type = (int)TESSELATIONSTRIPTYPE.TESSELATIONSTRIPTYPE_TRIANGLE;
                    strip.idxVertices.Add(profile1[i1].index);
                    strip.idxVertices.Add(profile2[i2 + 1].index);
                    strip.idxVertices.Add(profile2[i2].index);
                    strips.Add(strip);
                    i2++;
                }
                else
                {
                    break;
                }
            }

            return strips.Count;
        }

        /// <summary>
        /// Numbers the vertices, then emits a fan over the first profile, the side triangles for
        /// each consecutive pair, and a fan over the last profile. A cap needs more than three
        /// entries, meaning at least three vertices plus the closing copy. The first cap lists its
        /// vertices last to first and the last cap first to last, so the two caps wind in opposite
        /// orders.
        /// </summary>
        private int GenerateStrips(List<EsCVXProfile> cvxProfiles, ref List<EsStrip> strips)
        {
            GenerateIndexes(ref cvxProfiles);
            var n = cvxProfiles.Count - 1;
            if (n < 1)
            {
                return 0;
            }

            if (cvxProfiles[0].cvxPolygon.Count > 3)
            {
                var strip = new EsStrip();
                strip.type = StripTypeTriangleFan;
                // Starting at Count - 2 skips the closing copy.
                for (var j = (cvxProfiles[0].cvxPolygon.Count - 2); j >= 0; j--)
                {
                    strip.idxVertices.Add(cvxProfiles[0].cvxPolygon[j].index);
                }
                strips.Add(strip);
            }

            for (var i = 0; i < n; i++)
            {
                GenerateStrips(cvxProfiles[i].cvxPolygon, cvxProfiles[i + 1].cvxPolygon, ref strips);
            }

            if (cvxProfiles[n].cvxPolygon.Count > 3)
            {
                var strip = new EsStrip();
                strip.type = StripTypeTriangleFan;
                var m = cvxProfiles[n].cvxPolygon.Count - 1;
                for (var j = 0; j < m; j++)
                {
                    strip.idxVertices.Add(cvxProfiles[n].cvxPolygon[j].index);
                }
                strips.Add(strip);
            }

            return strips.Count;
        }

        /// <summary>
        /// Same assembly as GenerateStrips, but the side triangles come from the distance-based
        /// walk.
        /// </summary>
        private int GenerateStripsByDistance(List<EsPoint>[] profilePoints, List<EsCVXProfile> cvxProfiles, ref List<EsStrip> strips)
        {
            GenerateIndexes(ref cvxProfiles);
            var n = cvxProfiles.Count - 1;
            if (n < 1)
            {
                return 0;
            }

            if (cvxProfiles[0].cvxPolygon.Count > 3)
            {
                var strip = new EsStrip();
                strip.type = StripTypeTriangleFan;
                for (var j = (cvxProfiles[0].cvxPolygon.Count - 2); j >= 0; j--)
                {
                    strip.idxVertices.Add(cvxProfiles[0].cvxPolygon[j].index);
                }
                strips.Add(strip);
            }

            for (var i = 0; i < n; i++)
            {
                GenerateStripsByDistance(profilePoints, cvxProfiles[i], cvxProfiles[i + 1], ref strips);
            }

            if (cvxProfiles[n].cvxPolygon.Count > 3)
            {
                var strip = new EsStrip();
                strip.type = StripTypeTriangleFan;
                var m = cvxProfiles[n].cvxPolygon.Count - 1;
                for (var j = 0; j < m; j++)
                {
                    strip.idxVertices.Add(cvxProfiles[n].cvxPolygon[j].index);
                }
                strips.Add(strip);
            }

            return strips.Count;
        }

        /// <summary>
        /// Intersects the line through (x1,y1),(x2,y2) with the line through (x3,y3),(x4,y4). Each
        /// line is written as a·x + b·y = c and solved by Cramer's rule, then rounded to integers.
        /// The line through (0,0),(10,0) and the line through (5,-5),(5,5) give delta 100 and the
        /// point (5, 0).
        /// </summary>
        private void IntsOf2Lines(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, ref int x, ref int y)
        {
            var a1 = y2 - y1;
            var b1 = x1 - x2;
            var c1 = x1 * y2 - y1 * x2;

            var a2 = y4 - y3;
            var b2 = x3 - x4;
            var c2 = x3 * y4 - y3 * x4;

            var delta = a1 * b2 - a2 * b1;
            x = (int)Math.Round((b2 * c1 - b1 * c2) / delta);
            y = (int)Math.Round((a1 * c2 - a2 * c1) / delta);
        }

        /// <summary>
        /// Finds the point between start and end that lies farthest from the chord start→end,
        /// falling back to the middle index when no point is farther than zero. It returns a line
        /// through that point parallel to the chord: (x1,y1) is the point and (x2,y2) lies 100
        /// units further along the chord's direction. On a convex run, every point lies on the
        /// chord's side of this line.
        /// </summary>
        private void ComputeSimplfyLine(ref List<EsPrfPoint> points, int start, int end, ref double x1, ref double y1, ref double x2, ref double y2)
        {
            double a = points[end].y - points[start].y;
            double b = points[start].x - points[end].x;
            var c = 1.0 * points[start].y * points[end].x - 1.0 * points[start].x * points[end].y;

            var maxDistance = 0.0;
            var index = ((start + end) / 2);
            var lineLength = Math.Sqrt(a * a + b * b);
            for (var i = start + 1; i < end; i++)
            {
                var distance = Math.Abs(a * points[i].x + b * points[i].y + c) / lineLength;
                if (distance > maxDistance)
                {
                    index = i;
                    maxDistance = distance;
                }
            }

            // a/len and -b/len form the chord's unit direction, since -b is x(end) - x(start) and
            // a is y(end) - y(start).
            a = a / lineLength;
            b = b / -lineLength;
            x1 = points[index].x;
            y1 = points[index].y;
            x2 = x1 + b * 100;
            y2 = y1 + a * 100;
        }

        /// <summary>
        /// Intersects the line of the first edge, from (x1,y1) toward (x2,y2), with the line of the
        /// last edge, from (x3,y3) toward (x4,y4). u1 and u2 are the meeting point's parameters
        /// along each edge, in edge lengths, and no split is needed only when both exceed 1. Edges
        /// (0,0)→(1,0) and (4,4)→(4,3) meet at (4,0) with u1 = u2 = 4, so no split.
        /// </summary>
        private bool NeedSplit(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4)
        {
            var needSplit = false;
            double deltaX1 = x2 - x1, deltaY1 = y2 - y1, deltaX2 = x3 - x1, deltaY2 = y3 - y1, deltaX3 = x4 - x3, deltaY3 = y4 - y3;
            var delta = deltaX3 * deltaY1 - deltaX1 * deltaY3;
            // Parallel end edges need no split unless their start points coincide.
            if (Math.Abs(delta) < 0.000000000000000001)
            {
                if ((deltaX2 * deltaX2 + deltaY2 * deltaY2) < 1e-36)
                {
                    needSplit = true;
                }

                return needSplit;
            }

            //Ensure the triangle is convex
            var t = (deltaX3 * deltaY2 - deltaX2 * deltaY3);
            var u1 = t / delta;
            if (u1 <= 1.0)
            {
                needSplit = true;
                return needSplit;
            }

            t = (deltaX1 * deltaY2 - deltaX2 * deltaY1);
            var u2 = t / delta;
            if (u2 <= 1.0)
            {
                needSplit = true;
            }

            return needSplit;
        }

        /// <summary>
        /// A window from start to end needs splitting when its end edges do not meet beyond their
        /// inner points, or when either end edge turns from the chord by more than _aTolerance
        /// radians. The default 0.8 gives a cosine limit of about 0.70, roughly 46 degrees. The
        /// limit is floored at -0.1, so a turn over about 96 degrees always splits.
        /// </summary>
        private bool NeedSplit(ref List<EsPrfPoint> points, int start, int end)
        {
            var needSplit = NeedSplit(points[start].x, points[start].y, points[start + 1].x, points[start + 1].y, points[end].x, points[end].y, points[end - 1].x, points[end - 1].y);
            if (needSplit)
            {
                return true;
            }

            var x1 = 0.0;
            var y1 = 0.0;
            var x2 = 0.0;
            var y2 = 0.0;
            ComputeSimplfyLine(ref points, start, end, ref x1, ref y1, ref x2, ref y2);

            var vec1 = new double[] { points[start + 1].x - points[start].x, points[start + 1].y - points[start].y };
            var vec2 = new double[] { points[end].x - points[end - 1].x, points[end].y - points[end - 1].y };
            var dLine = new double[] { x2 - x1, y2 - y1 };
            var len1 = Math.Sqrt(vec1[0] * vec1[0] + vec1[1] * vec1[1]);
            var len2 = Math.Sqrt(vec2[0] * vec2[0] + vec2[1] * vec2[1]);
            var len3 = Math.Sqrt(dLine[0] * dLine[0] + dLine[1] * dLine[1]);

            var cos13 = (vec1[0] * dLine[0] + vec1[1] * dLine[1]) / (len1 * len3);
            var cos23 = (vec2[0] * dLine[0] + vec2[1] * dLine[1]) / (len2 * len3);
            var tolerance = Math.Cos(_aTolerance);
            if (tolerance < -0.1)
            {
                tolerance = -0.1;
            }
            if (cos13 < tolerance || cos23 < tolerance)
            {
                needSplit = true;
            }

            return needSplit;
        }

        /// <summary>
        /// Walks the range from start to end in windows of step points, halving step until
        /// NeedSplit passes or step drops below 5; a too-small step just moves start on. Otherwise
        /// the window's second and second-to-last points move to where the end edges meet the line
        /// from ComputeSimplfyLine. The points between them are marked deleted, so the window's
        /// inner curve becomes one straight edge.
        /// </summary>
        private void SimplifyAlongThreadDirection(ref List<EsPrfPoint> points, int start, int end, int step)
        {
            var step0 = step;
            while ((start + 5) <= end)
            {
                step = step0;
                var index = (start + step);
                if (index > end)
                {
                    index = end;
                }

                while (NeedSplit(ref points, start, index))
                {
                    step = (step / 2);
                    if (step < 5)
                    {
                        break;
                    }

                    index = start + step;
                    if (index > end)
                    {
                        index = end;
                    }
                }

                // index is recomputed from the final step and clamped again, because the loop may
                // have ended on a clamped or too-small value.
                index = start + step;
                if (step < 5)
                {
                    start = index;
                    continue;
                }

                if (index > end)
                {
                    index = end;
                }

                var x = 0.0;
                var y = 0.0;
                var x1 = 0.0;
                var y1 = 0.0;
                ComputeSimplfyLine(ref points, start, index, ref x, ref y, ref x1, ref y1);

                int x3 = 0, y3 = 0;
                IntsOf2Lines(points[start].x, points[start].y, points[start + 1].x, points[start + 1].y,
                    x, y, x1, y1, ref x3, ref y3);
                int x4 = 0, y4 = 0;
                IntsOf2Lines(points[index].x, points[index].y, points[index - 1].x, points[index - 1].y,
                x, y, x1, y1, ref x4, ref y4);

                points[start + 1].x = x3;
                points[start + 1].y = y3;
                points[index - 1].x = x4;
                points[index - 1].y = y4;

                for (var i = start + 2; i < index - 1; i++)
                {
                    points[i].deleted = true;
                }

                start = index;
            }
        }

        /// <summary>
        /// Searches the closed loop for runs of more than four consecutive edges, each no longer
        /// than minDist, and flattens each run with the method above; longer edges are kept. Lists
        /// of fewer than five points, or a minDist below 2, are left alone. A temporary copy of the
        /// first point closes the loop during the search.
        /// </summary>
        private void SimplifyAlongThreadDirection(ref List<EsPrfPoint> points, int minDist)
        {
            if (minDist < 2)
            {
                return;
            }

            var n = points.Count;
            if (n < 5)
            {
                return;
            }

            points.Add(new EsPrfPoint(points[0]));
            n = n + 1;

            bool simplified = false;
            var start = 0;
            while ((start + 6) <= n)
            {
                var temp = start + 1;
                var len = 0.0;
                var index = n;
                for (var i = temp; i < n; i++)
                {
                    var d = Math.Sqrt(1.0 * (points[i].x - points[i - 1].x) * (points[i].x - points[i - 1].x) + 1.0 * (points[i].y - points[i - 1].y) * (points[i].y - points[i - 1].y));
                    len += d;
                    if (d > minDist)
                    {
                        index = i;
                        break;
                    }
                }
                temp = index;

                if (temp >= n)
                {
                    temp = n - 1;
                }

                if ((temp - start) > 4)
                {
                    var step = temp - start;
                    // When the run covers the whole closed loop, the starting window is halved.
                    // For example, with n = 21, start 0 and temp 20, step 20 becomes 10.
                    if (start == 0 && temp == (n - 1) && (step + 2) >= n)
                    {
                        step = (step / 2);
                    }
                    // The method above never simplifies a window of fewer than five points, so the
                    // step is raised to 5.
                    if (step < 5)
                    {
                        step = 5;
                    }
                    SimplifyAlongThreadDirection(ref points, start, temp, step);
                    simplified = true;
                    start = temp + 1;
                }
                else
                {
                    start = temp;
                }
            }

            if (simplified)
            {
                // Compacts by copying the coordinates of kept points into earlier slots, so each
                // slot object keeps its own id, angle and index. When nothing was deleted, i
                // reaches n and nothing moves. The closing copy is never marked, so it stays last.
                var i = 0;
                for (i = 1; i < n; i++)
                {
                    if (points[i].deleted)
                    {
                        break;
                    }
                }

                for (var j = i + 1; j < n; j++)
                {
                    if (!points[j].deleted)
                    {
                        points[i].x = points[j].x;
                        points[i].y = points[j].y;
                        points[i].deleted = false;
                        i++;
                    }
                }

                points.RemoveRange(i, n - i);
            }
            //此时points[n-1]为原第一个点的复制，跳过
            points.RemoveAt(points.Count - 1);
        }

        /// <summary>
        /// Replaces each profile by the hull of all profile vertices within smoothLevel list
        /// positions of it, clamped at the ends, flattened with _minDist and sorted by angle. Its
        /// 3D points are rebuilt from the integer coordinates in the profile's plane. Neighbours
        /// are counted by list position, so sections without a profile are skipped over; with
        /// smoothLevel 2, profile 0 uses profiles 0 to 2. Profiles whose window holds no vertices
        /// are dropped, and the rest take consecutive slots in profilePoints.
        /// </summary>
        private void SmoothBodyAlongWrapDirection(int smoothLevel, ref List<EsCVXProfile> cvxProfiles, EsVector xAxis,
                                                  EsVector yAxis, EsVector zAxis, double scale,
                                                  ref List<EsPoint>[] profilePoints)
        {
            if (smoothLevel < 1)
            {
                return;
            }

            var tCVXProfiles = new List<EsCVXProfile>();
            var n = cvxProfiles.Count;
            // The same frame matrix that TransformPoints inverts; its translation column is set
            // per profile below.
            var tMatrix = new double[4, 4];
            tMatrix[0, 0] = xAxis.i;
            tMatrix[0, 1] = yAxis.i;
            tMatrix[0, 2] = zAxis.i;
            tMatrix[1, 0] = xAxis.j;
            tMatrix[1, 1] = yAxis.j;
            tMatrix[1, 2] = zAxis.j;
            tMatrix[2, 0] = xAxis.k;
            tMatrix[2, 1] = yAxis.k;
            tMatrix[2, 2] = zAxis.k;
            tMatrix[3, 0] = 0.0;
            tMatrix[3, 1] = 0.0;
            tMatrix[3, 2] = 0.0;
            tMatrix[3, 3] = 1.0;

            for (var i = 0; i < n; i++)
            {
                var i1 = i - smoothLevel;
                if (i1 < 0)
                {
                    i1 = 0;
                }
                var i2 = i + smoothLevel;
                if (i2 >= n)
                {
                    i2 = n - 1;
                }
                var points = new List<EsPrfPoint>();
                var cvxPoints = new List<EsPrfPoint>();
                for (var j = i1; j <= i2; j++)
                {
                    var nCvxPolygon = cvxProfiles[j].cvxPolygon.Count;
                    for (var k = 0; k < nCvxPolygon; k++)
                    {
                        // Fresh points with id -1, so building the hull does not mark the
                        // profiles' own vertices deleted; exact duplicates are settled in Compare
                        // by keeping j.
                        points.Add(new EsPrfPoint(cvxProfiles[j].cvxPolygon[k].x, cvxProfiles[j].cvxPolygon[k].y, -1));
                    }
                }

                var cvxPolygonGenerator = new EsConvexPolygonGenerator();
                if (cvxPolygonGenerator.CreateConvexPolygon(points, ref cvxPoints) > 0)
                {
                    SimplifyAlongThreadDirection(ref cvxPoints, _minDist);
                    SortByAngle(ref cvxPoints);

                    tMatrix[0, 3] = cvxProfiles[i].origin.X;
                    tMatrix[1, 3] = cvxProfiles[i].origin.Y;
                    tMatrix[2, 3] = cvxProfiles[i].origin.Z;
                    var points1 = new List<EsPoint>();
                    var nCvxPoints = cvxPoints.Count;
                    for (var j = 0; j < nCvxPoints; j++)
                    {
                        // Undoes the scaling of TransformPoints: profile units times scale /
                        // 10000, at zero height in the section plane.
                        var temp = new double[] { cvxPoints[j].x * scale / 10000.0, cvxPoints[j].y * scale / 10000.0, 0 };
                        var p = new EsPoint(Matrix4X4.TransformPoint(tMatrix, temp));
                        points1.Add(p);
                        // ids now index points1, which becomes this profile's slot in
                        // profilePoints.
                        cvxPoints[j].id = j;
                    }
                    // The windows read only the integer vertices of cvxProfiles, never
                    // profilePoints, so writing the slots in place does not affect later windows.
                    profilePoints[tCVXProfiles.Count] = points1;
                    var cvx = new EsCVXProfile(cvxProfiles[i].origin, tCVXProfiles.Count);
                    cvx.cvxPolygon = cvxPoints;
                    tCVXProfiles.Add(cvx);
                }
            }

            cvxProfiles = tCVXProfiles;
        }

        /// <summary>
        /// Runs the wrap steps on the given body tags and fills shrinkWrapBody. It returns false
        /// when there are no bodies or when fewer than two profiles remain after any step. It needs
        /// _progress, which it advances through nPlanes + 3 steps: one per plane, then smoothing,
        /// simplification and strips.
        /// </summary>
        private bool GenerateShrinkWrapBody(List<int> collectedBodies, EsVector axis, int nPlanes,
                                            ref EsShrinkWrapBody shrinkWrapBody)
        {
            if (collectedBodies.Count < 1)
            {
                return false;
            }

            //分配坐标系
            var origin = new EsPoint();
            var xAxis = new EsVector();
            var yAxis = new EsVector();
            var zAxis = new EsVector();
            var box = new Box3D();
            ComputeSmallestBoundingBox(collectedBodies, axis, ref origin, ref xAxis, ref yAxis, ref zAxis, ref box);

            // delta, the frame box's x extent, scales every profile: integer coordinates are frame
            // units / delta * 10000.
            var delta = box.xmax - box.xmin;
            if (_byPart)
            {
                // By part, the plane count follows the part's size: delta 0.2 with 100 planes
                // gives 60. It is kept between 16 and nPlanes, so a part with delta under about
                // 0.053 gets 16, and an nPlanes below 16 is used as given.
                var n = (int)(delta * nPlanes * 3);
                if (n < 16)
                {
                    n = 16;
                }

                if (n > nPlanes)
                {
                    n = nPlanes;
                }

                nPlanes = n;
            }

            _progress.CustomizeStatusMessage("Processing...", 0, (nPlanes + 3));

            //求截面位置
            var locations = new EsPoint[nPlanes];
            CreateLocationsOfSectionPlanes(nPlanes, origin, zAxis, box, ref locations);

            //每个截面求点
            var profilePoints = new List<EsPoint>[nPlanes];
            var cvxProfiles = new List<EsCVXProfile>();
            for (var l = 0; l < nPlanes; l++)
            {
                //求点
                var points = new List<EsPoint>();
                CreatePointsOnSectionPlane(collectedBodies, locations[l], xAxis, zAxis, ref points);
                profilePoints[l] = points;

                //生成外形
                var tPoints = new List<EsPrfPoint>();
                // Each section uses its own location as the frame origin, so its hull lies in that
                // plane's coordinates, and the ids point into profilePoints[l].
                TransformPoints(points, delta, locations[l], xAxis, yAxis, zAxis, ref tPoints);

                var cvxPolygonGenerator = new EsConvexPolygonGenerator();
                var cvxPoints = new List<EsPrfPoint>();
                // Any crossing at all gives a profile, since one or two points come back
                // unchanged.
                if (cvxPolygonGenerator.CreateConvexPolygon(tPoints, ref cvxPoints) > 0)
                {
                    SortByAngle(ref cvxPoints);
                    var cvx = new EsCVXProfile(locations[l], l);
                    cvx.cvxPolygon = cvxPoints;
                    cvxProfiles.Add(cvx);
                }
                else
                {
                    //需要处理起始位置和终止位置
                    if (_smoothLevel > 0)
                    {
                        // With smoothing on, an empty first or last section still gets an empty
                        // profile. Smoothing then gives it a hull from its neighbours, so the wrap
                        // reaches the end planes.
                        if (l == 0 || l == (nPlanes - 1))
                        {
                            var cvx = new EsCVXProfile(locations[l], l);
                            cvxProfiles.Add(cvx);
                        }
                    }
                }

                _progress.CustomizeStatusMessage("Processing...", (l + 1), (nPlanes + 3));
            }

            // Side strips need at least two profiles.
            if (cvxProfiles.Count < 2)
            {
                return false;
            }

            //平坦化
            SmoothBodyAlongWrapDirection(_smoothLevel, ref cvxProfiles, xAxis, yAxis, zAxis, delta, ref profilePoints);
            _progress.CustomizeStatusMessage("Processing...", (nPlanes + 1), (nPlanes + 3));

            // Smoothing drops profiles whose window holds no vertices, so the count is checked
            // again.
            if (cvxProfiles.Count < 2)
            {
                return false;
            }

            //减少外形个数
            SimplifyProfiles2(ref cvxProfiles);
            _progress.CustomizeStatusMessage("Processing...", (nPlanes + 2), (nPlanes + 3));

            if (cvxProfiles.Count < 2)
            {
                return false;
            }

            //生成条带
            var strips = new List<EsStrip>();
            // _byAngle picks the angle-based side walk; otherwise the triangles follow the shorter
            // 3D diagonal.
            if (_byAngle)
            {
                GenerateStrips(cvxProfiles, ref strips);
            }
            else
            {
                GenerateStripsByDistance(profilePoints, cvxProfiles, ref strips);
            }
            _progress.CustomizeStatusMessage("Processing...", (nPlanes + 3), (nPlanes + 3));

            shrinkWrapBody.strips = strips;
            shrinkWrapBody.profilePoints = profilePoints;
            shrinkWrapBody.cvxProfiles = cvxProfiles;
            shrinkWrapBody.origin = origin;
            shrinkWrapBody.xAxis = xAxis;
            shrinkWrapBody.yAxis = yAxis;
            shrinkWrapBody.zAxis = zAxis;
            shrinkWrapBody.smallestBox = box;
            // box is the bodies' world box, recomputed for the node's bounding box; smallestBox
            // keeps the frame box.
            TOPOL_t[] bodies = new TOPOL_t[collectedBodies.Count];
            for (var i = 0; i < collectedBodies.Count; i++)
			{
                bodies[i] = new TOPOL_t(collectedBodies[i]);
			}
            var box1 = PsUtility.GetEntitiesBoundingBox(bodies);
			shrinkWrapBody.box = box1;
			return true;
		}

		/// <summary>
		/// Collects the item's bodies first. Only then, when creating in the same document, are the
		/// item's data lists and child nodes removed, so the tags come from the tree as it was.
		/// </summary>
		private bool GenerateShrinkWrapBody(FileItemNode itemNode, EsVector axis, int nPlanes, ref EsShrinkWrapBody shrinkWrapBody)
		{
			var collectedBodies = new List<int>();
			CollectSolidBodies(itemNode, ref collectedBodies);
            if (_createInSameDoc)
            {
                var esDataObject = itemNode.GetEsDataObject();
                esDataObject.RemoveEsDataListNode();
				esDataObject.RemoveComponentListNode();
				itemNode.Nodes.Clear();
            }
			return GenerateShrinkWrapBody(collectedBodies, axis, nPlanes, ref shrinkWrapBody);
		}

		/// <summary>
		/// Writes the wrap into the tessellation node: a bounding box scaled by CONVT_FACT, one
		/// float triple per profile vertex in global-number order, one shape node per strip, and
		/// then volume, area and centre as text properties. When needPSBody is set, it also builds
		/// the exact body and leaves its tag in _PSID.
		/// </summary>
		private void CreateFaceSetNode(EsShrinkWrapBody shrinkWrapBody, bool needPSBody, ref TesselationItemNode faceSetNode)
		{
			var boundBox = new BoundingBox();
			boundBox.XMax = shrinkWrapBody.box.xmax * CONVT_FACT;
			boundBox.XMin = shrinkWrapBody.box.xmin * CONVT_FACT;
			boundBox.YMax = shrinkWrapBody.box.ymax * CONVT_FACT;
			boundBox.YMin = shrinkWrapBody.box.ymin * CONVT_FACT;
			boundBox.ZMax = shrinkWrapBody.box.zmax * CONVT_FACT;
			boundBox.ZMin = shrinkWrapBody.box.zmin * CONVT_FACT;
			faceSetNode.SetBoundingBox(boundBox);
						
			var vertices = new List<float>();
			var nCVXProfiles = shrinkWrapBody.cvxProfiles.Count;
			for (var i = 0; i < nCVXProfiles; i++)
			{
				var profileIndex = shrinkWrapBody.cvxProfiles[i].index;
				var nCVXPolygon = shrinkWrapBody.cvxProfiles[i].cvxPolygon.Count;
				// Skips the closing copy that GenerateIndexes appended, so vertex k of the buffer
				// is global number k. A one-vertex profile has no copy and is written whole.
				if (nCVXPolygon > 2)
				{
					nCVXPolygon = nCVXPolygon - 1;
				}
				for (var j = 0; j < nCVXPolygon; j++)
				{
					// The 3D point comes from the section's point list, not from the integer
					// coordinates, so unsmoothed profiles keep their interpolated crossing points.
					int index = shrinkWrapBody.cvxProfiles[i].cvxPolygon[j].id;
					for (var k = 0; k < 3; k++)
					{
						vertices.Add((float)(shrinkWrapBody.profilePoints[profileIndex][index].coord[k]));
					}
				}
			}
			faceSetNode.SetStripData(vertices, null);

			var nStrips = shrinkWrapBody.strips.Count;
			for (var i = 0; i < nStrips; i++)
			{
				switch (shrinkWrapBody.strips[i].type)
				{
					case (int)TESSELATIONSTRIPTYPE.TESSELATIONSTRIPTYPE_TRIANGLE:
						{
							// Each strip becomes its own shape node; the fan constant is
							// translated to the tessellation fan type here.
							var faceStrip = (TesselationStrip)(faceSetNode.CreateNewShapeNode(TESSELATIONSTRIPTYPE.TESSELATIONSTRIPTYPE_TRIANGLE));
							faceStrip.SetStripIndices(shrinkWrapBody.strips[i].idxVertices, null);
							break;
						}
					case StripTypeTriangleFan:
						{
							var faceStrip = (TesselationStrip)(faceSetNode.CreateNewShapeNode(TESSELATIONSTRIPTYPE.TESSELATIONSTRIPTYPE_TRIANGLEFAN));
							faceStrip.SetStripIndices(shrinkWrapBody.strips[i].idxVertices, null);
							break;
						}

				}
			}
			(faceSetNode as ITesselationFaceSet).SetFaceCumulativeStripCount(nStrips);

			var volume = 0.0;
			var area = 0.0;
			var center = new double[3];
			ComputeVolumeAndArea(shrinkWrapBody, vertices, ref volume, ref area, ref center);
			// The values come from the unscaled float vertices, and the volume carries the sign
			// given by the facet winding.
			faceSetNode.AddMetaProperty("Volume", UnitConvert.GetRoundedValueAsString(volume, 15) + " cubic meter", UNITS.NONE, VALUE_TYPE.STRING);
			faceSetNode.AddMetaProperty("Surface area", UnitConvert.GetRoundedValueAsString(area, 12) + " quare meter", UNITS.NONE, VALUE_TYPE.STRING);
			faceSetNode.AddMetaProperty("Center of gravity", "(" + UnitConvert.GetRoundedValueAsString(center[0], 8) + 
				", " + UnitConvert.GetRoundedValueAsString(center[1], 8) + 
				", " + UnitConvert.GetRoundedValueAsString(center[2], 8) + ")m", UNITS.NONE, VALUE_TYPE.STRING);
			
			if (needPSBody)
			{
				_PSID = CreatePSBodyFromFacetBody(shrinkWrapBody, vertices);
				PsUtility.SimplifyBody(_PSID);
			}
		}

		/// <summary>
		/// Makes the exact solid of the wrapped body: a planar sheet for each facet (a triangle of
		/// the side strips, or a whole convex cap polygon of a fan), sewn into one body. Returns the
		/// body's tag, or -1 when the kernel makes none; the sheets are then deleted.
		/// </summary>
		private int CreatePSBodyFromFacetBody(EsShrinkWrapBody shrinkWrapBody, List<float> vertices)
		{
			var sheets = new List<BODY_t>();
			foreach (var strip in shrinkWrapBody.strips)
			{
				var polygon = new VECTOR_t[strip.idxVertices.Count];
				for (var i = 0; i < polygon.Length; i++)
				{
					// Global vertex numbers index the float buffer in triples.
					var index = strip.idxVertices[i] * 3;
					polygon[i] = new VECTOR_t(vertices[index], vertices[index + 1], vertices[index + 2]);
				}
				BODY_t sheet;
				// A fan gives one polygon sheet for the whole cap, and each triangle gives one
				// sheet. Polygons the kernel rejects are left out of the sewing.
				if (polygon.Length > 2 && BODY.create_sheet_polygon(polygon.Length, polygon, out sheet) == ERROR.code_t.no_errors)
				{
					sheets.Add(sheet);
				}
			}
			var nSewn = 0;
			BODY_t[] sewnBodies;
			// Only a sewing that yields exactly one body is accepted.
			if (sheets.Count > 0 && BODY.sew_bodies(sheets.Count, sheets.ToArray(), _tolerance, out nSewn, out sewnBodies) == ERROR.code_t.no_errors && nSewn == 1)
			{
				return sewnBodies[0].Value;
			}
			foreach (var sheet in sheets)
			{
				PsUtility.DeleteEntity(sheet.Value);
			}
			return -1;
		}

		/// <summary>
		/// Wraps all bodies of item as one. The tessellation node is named name + "_Tess" and the
		/// exact body, if made, is named name; both go directly under parentNode.
		/// </summary>
		private void ShrinkWrapBodys(FileItemNode item, Document newDocument, FileItemNode parentNode, string name)
		{
			var shrinkWrapBody = new EsShrinkWrapBody();
			if (GenerateShrinkWrapBody(item, _axis, _nThreads, ref shrinkWrapBody))
			{
	            TesselationItemNode faceSetNode;
	            CreateAndAddTessBodyIntoTree(newDocument, parentNode, out faceSetNode, name + "_Tess");
	            // Reset so that an exact body from an earlier call is not added again when this
	            // one makes none.
	            _PSID = -1;
	            CreateFaceSetNode(shrinkWrapBody, _convertToExactSolid, ref faceSetNode);				
				if(_PSID > 0)
				{
					AddEntityIntoTree(newDocument, parentNode, _PSID, name);
				}
			}
		}

		/// <summary>
		/// Wraps one part's bodies. Its tessellation goes under the TessPack folder and its exact
		/// body under BodyPack, and each folder is created under parentNode when first needed.
		/// </summary>
		private void ShrinkWrapBodys(List<int> collectBodies, Document newDocument, FileItemNode parentNode, string name)
		{
			var shrinkWrapBody = new EsShrinkWrapBody();
			if (GenerateShrinkWrapBody(collectBodies, _axis, _nThreads, ref shrinkWrapBody))
			{
				if (_folderItemNodeTess == null)
				{
					CreateAndAddFolderItemIntoTree(newDocument, parentNode, out _folderItemNodeTess, "TessPack");
				}
                TesselationItemNode faceSetNode;
                CreateAndAddTessBodyIntoTree(newDocument, _folderItemNodeTess, out faceSetNode, name);
			    _PSID = -1;
			    CreateFaceSetNode(shrinkWrapBody, _convertToExactSolid, ref faceSetNode);
				if (_PSID > 0)
				{
				    if (_folderItemNodeExact == null)
				    {
				        CreateAndAddFolderItemIntoTree(newDocument, parentNode, out _folderItemNodeExact, "BodyPack");
				    }
                    AddEntityIntoTree(newDocument, _folderItemNodeExact, _PSID, name);
				}
			}
		}

		/// <summary>
		/// Collects every part's bodies before anything is cleared. When working in the same
		/// document, it then removes the item's data lists, its child file data and its child
		/// nodes. Finally it wraps each part that has bodies; progress counts all parts, empty ones
		/// included.
		/// </summary>
		private void ShrinkWrapBodysByPart(FileItemNode item, Document newDocument, FileItemNode parentNode)
        {
            var collectedBodiesByPart = new List<List<int>>();
            var nameByPart = new List<string>();
            CollectSolidBodiesByPart(item, ref collectedBodiesByPart, ref nameByPart);

			if (_createInSameDoc)
			{
				var esDataObject = item.GetEsDataObject();
				esDataObject.RemoveEsDataListNode();
				RemoveChildNodeData(item, newDocument.GetMelveTorObject());
				esDataObject.RemoveComponentListNode();
				item.Nodes.Clear();
			}
            var nCollectedBodiesByPart = collectedBodiesByPart.Count;
            for (var i = 0; i < nCollectedBodiesByPart; i++)
            {
                _progress.CustomizeStatusMessage("Shrinkwraping " + nameByPart[i], i + 1, nCollectedBodiesByPart);
                if (collectedBodiesByPart[i].Count > 0)
                {
                    ShrinkWrapBodys(collectedBodiesByPart[i], newDocument, parentNode, nameByPart[i]);
                }
            }
		}

		/// <summary>
		/// Removes the stored data of each child file node. Assemblies are recursed into first, so
		/// deeper nodes lose their data before their parent. Children that are not file nodes are
		/// left alone.
		/// </summary>
		private void RemoveChildNodeData(FileItemNode activenode, DRARINIX.MelveTor.MelveTor newDocExchange)
		{
		    for (var i = 0; i < activenode.Nodes.Count; i++)
		    {
		        var childItem = activenode.Nodes[i] as FileItemNode;
		        if (childItem != null)
		        {
		            var curFileDataObject = childItem.OriginalDataObject as FileItemObject;
		            if (childItem.IsAssembly == true)
		            {
		                RemoveChildNodeData(childItem, newDocExchange);
		            }

		            newDocExchange.RemoveDataObject(curFileDataObject.OBJECTNAME);
		            var esDataObject = childItem.GetEsDataObject();
		            newDocExchange.xmlmanager.RemoveESDataObject(esDataObject.GetObjectFolderName());
		            childItem.DeleteNodeData();
		        }
		    }
		}

		/// <summary>
		/// Entry point of a run. It opens the progress window the private steps report to, wraps
		/// the item part by part or as a whole, and then deletes the transformed body tags
		/// collected along the way.
		/// </summary>
		public void ShrinkWrapBodys(FileItemNode item, Document newDocument, FileItemNode parentNode)
        {
            _progress = new DRARINIXProgress();
            _progress.Show();
            _progress.CustomizeStatusMessage("Shrinkwraping...", 0, 0);

            // A non-assembly is wrapped whole; the field stays false for any later call on this
            // instance.
            if (item.IsAssembly == false)
            {
                _byPart = false;
            }

            if (_byPart)
            {
                ShrinkWrapBodysByPart(item, newDocument, parentNode);
            }
            else
            {
                ShrinkWrapBodys(item, newDocument, parentNode, "ShrinkBody");
            }

            _progress.CustomizeStatusMessage("Shinkwraping completed", 1, 1);
            _progress.ProcessCompleted();

            m_TransBodyList.DeleteAllBodies();
            _progress = null;
        }

        /// <summary>
        /// For every facet triangle, sums the signed volume MathUtility gives for its three points,
        /// the triangle's area, and that volume times 0.25 (p0 + p1 + p2), the centroid of the
        /// three points together with the world origin. The volume's sign follows the facet
        /// winding, and dividing the weighted sum by the signed total gives the same centre either
        /// way.
        /// </summary>
        private void ComputeVolumeAndArea(EsShrinkWrapBody shrinkWrapBody, List<float> vertices, ref double volume, ref double area, ref double[] center)
		{
			var nStrips = shrinkWrapBody.strips.Count;
			volume = 0;
			area = 0;
			center[0] = center[1] = center[2] = 0.0;
			for (var i = 0; i < nStrips; i++)
			{
				switch (shrinkWrapBody.strips[i].type)
				{
					case (int)TESSELATIONSTRIPTYPE.TESSELATIONSTRIPTYPE_TRIANGLE:
						{
							// Triangle strips here hold whole triples, each read as a separate
							// triangle.
							var n = shrinkWrapBody.strips[i].idxVertices.Count / 3;
							var p = new double[3];
							var p0 = new double[3];
							var p1 = new double[3];
							var p2 = new double[3];
							for (var j = 0; j < n; j++)
							{
								var t = shrinkWrapBody.strips[i].idxVertices[j * 3] * 3;
								p0[0] = vertices[t];
								p0[1] = vertices[t + 1];
								p0[2] = vertices[t + 2];

								t = shrinkWrapBody.strips[i].idxVertices[j * 3 + 1] * 3;
								p1[0] = vertices[t];
								p1[1] = vertices[t + 1];
								p1[2] = vertices[t + 2];

								t = shrinkWrapBody.strips[i].idxVertices[j * 3 + 2] * 3;
								p2[0] = vertices[t];
								p2[1] = vertices[t + 1];
								p2[2] = vertices[t + 2];

								var volumeTmp = MathUtility.VolumeOfTetrahedronWithSign(p0, p1, p2);
								p[0] = 0.25 * (p0[0] + p1[0] + p2[0]);
								p[1] = 0.25 * (p0[1] + p1[1] + p2[1]);
								p[2] = 0.25 * (p0[2] + p1[2] + p2[2]);
								center[0] = center[0] + p[0] * volumeTmp;
								center[1] = center[1] + p[1] * volumeTmp;
								center[2] = center[2] + p[2] * volumeTmp;
								volume = volume + volumeTmp;
								area = area + MathUtility.AreaOfTriangle(p0, p1, p2);
							}
							break;
						}
					case StripTypeTriangleFan:
						{
							var t = shrinkWrapBody.strips[i].idxVertices[0] * 3;
							var p0 = new double[3];
							p0[0] = vertices[t];
							p0[1] = vertices[t + 1];
							p0[2] = vertices[t + 2];
							// A fan of m vertices gives m - 2 triangles around its first vertex; 5
							// vertices give 3.
							var nVertices = shrinkWrapBody.strips[i].idxVertices.Count - 2;
							var p = new double[3];
							var p1 = new double[3];
							var p2 = new double[3];
							for (var j = 1; j <= nVertices; j++)
							{
								t = shrinkWrapBody.strips[i].idxVertices[j] * 3;
								p1[0] = vertices[t];
								p1[1] = vertices[t + 1];
								p1[2] = vertices[t + 2];

								t = shrinkWrapBody.strips[i].idxVertices[j + 1] * 3;
								p2[0] = vertices[t];
								p2[1] = vertices[t + 1];
								p2[2] = vertices[t + 2];

								var volumeTmp = MathUtility.VolumeOfTetrahedronWithSign(p0, p1, p2);
								p[0] = 0.25 * (p0[0] + p1[0] + p2[0]);
								p[1] = 0.25 * (p0[1] + p1[1] + p2[1]);
								p[2] = 0.25 * (p0[2] + p1[2] + p2[2]);
								center[0] = center[0] + p[0] * volumeTmp;
								center[1] = center[1] + p[1] * volumeTmp;
								center[2] = center[2] + p[2] * volumeTmp;
								volume = volume + volumeTmp;
								area = area + MathUtility.AreaOfTriangle(p0, p1, p2);
							}
							break;
						}
				}
			}

			// A volume this close to zero leaves the weighted sums undivided.
			if (Math.Abs(volume) > 0.000000000000000000000000000001)
			{
				center[0] = center[0] / volume;
				center[1] = center[1] / volume;
				center[2] = center[2] / volume;
			}
		}


		/// <summary>
		/// Drops the held references and deletes any transformed body tags still listed.
		/// </summary>
		public void Dispose()
		{
			_axis = null;
			_folderItemNodeExact = null;
			_folderItemNodeTess = null;
			_progress = null;

			m_TransBodyList.DeleteAllBodies();
			m_TransBodyList = null;
		}
	}
}
