/*
 * Renders the 3D view of this control and keeps its camera in step with the model. Draw3D moves
 * the model centre to the origin, enables clipping and lighting, draws display nodes once after a
 * view change, then ProcessEntities either draws this control's geometry by shade mode, fills the
 * list of display lists handed to shared controls, or only draws section entities. m_ViewportData
 * is shared state: UpdateViewPortData (through FitWindow) sets its centre, sphereRadius and scale,
 * SetViewVolume derives clipX/clipY from them, and MakeCoordinateSystem sizes the axis triad from
 * clipX/clipY. SetStandardView loads a fixed orientation into the modelview matrix and marks
 * display nodes for a full draw.
 */
namespace DRARINIX.DisplayComponent
{
	using DRARINIX.MelveTor;
	using DRARINIX.DisplayUtility;
	using DRARINIX.EnSuiteUIUtility;
	using DRARINIX.MathUtil;
	using DRARINIX.OpenGL;
	using Infragistics.Win.UltraWinToolbars;
	using System;
	using System.Collections;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Runtime.InteropServices;
	using System.Web.UI;
	using System.Windows.Forms;
	using System.Collections.Concurrent;

	/// <summary>
	/// This is belongs to DRARINIX.DisplayComponent DLL which is a core component for 3D display.
	/// In turn, it inherits from the DRARINIX.EnSuiteUIUtility.DisplayControlBase of the EnSuiteUIUtility DLL. 
	/// </summary>
	public partial class OpenGlDisplayControl : DisplayControlBase, IDisplayControlBase, ICADDisplayControlBase
	{
		/// <summary>
		/// Scenes the setup2 d.
		/// </summary>
		private void SceneSetup2D()
		{
			// The projection spans twice the control's pixel size on each axis, e.g. a 400x300
			// control gives x from -400 to 400 and y from -300 to 300, with near and far taken
			// from sphereRadius in swapped sign.
			gl.MatrixMode(gl.PROJECTION);
			gl.LoadIdentity();
			gl.Ortho(-Width, Width, -Height, Height, m_ViewportData.sphereRadius, -m_ViewportData.sphereRadius);
		}
		/// <summary>
		/// Draws the background.
		/// </summary>
		private void DrawBackground()
		{
			// Clip plane 0 is off so a section cut cannot remove the background, and the pushed
			// identity modelview places the quad in the pixel coordinates of SceneSetup2D;
			// lighting is turned off here so Color3ub sets the vertex colours directly, and it is
			// not re-enabled in this method.
			gl.Disable(gl.CLIP_PLANE0);
			gl.MatrixMode(gl.MODELVIEW);
			gl.PushMatrix();
			gl.LoadIdentity();
			gl.Disable(gl.LIGHTING);
			gl.Begin(gl.QUADS);
			gl.Color3ub(m_backgroundBottomColor.R, m_backgroundBottomColor.G, m_backgroundBottomColor.B);
            // With the CAD flag the bottom colour starts at -Height, filling the view; otherwise
            // the quad starts at -Height/2, so for Height 300 it covers y from -150 to 300 and the
            // strip below keeps whatever was already in the buffer.
            if (GeneralSettings.CommonSettings.NeedCADBackGroundColor)
            {
                gl.Vertex2f(-Width, -Height);
                gl.Vertex2f(Width, -Height);
            }
            else
            {
                gl.Vertex2f(-Width, -Height / 2);
                gl.Vertex2f(Width, -Height / 2);
            }
			gl.Color3ub(m_backgroundTopColor.R, m_backgroundTopColor.G, m_backgroundTopColor.B);
			gl.Vertex2f(Width, Height);
			gl.Vertex2f(-Width, Height);
			gl.End();
			gl.PopMatrix();
		}
		/// <summary>
		/// Displays the coordinate system.
		/// </summary>
		private void DisplayCoordinateSystem()
		{
			// The push/pop keeps the translations and rotations made while building the axis triad
			// from leaking into later drawing.
			gl.PushMatrix();
			DrawCoordinateSystem();
			gl.PopMatrix();
		}

		/// <summary>
		/// Draws the coordinate system.
		/// </summary>
		private void DrawCoordinateSystem()
		{
			// Lighting is off while the triad is built so Color3f alone decides the axis colours;
			// it is switched back on afterwards.
			GlUtility.LightsOFF();
			MakeCoordinateSystem();
			GlUtility.LightsON();
		}

		/// <summary>
		/// Makes the coordinate system.
		/// </summary>
		private void MakeCoordinateSystem()
		{
			// Every size below is a multiple of small*clipCsBound*100, i.e. 0.04*clipCsBound; with
			// clipX 10 and clipY 5, clipCsBound is 1, giving a shaft radius of 0.04, shaft length
			// 0.4, centre sphere radius 0.06, cone base radius 0.08 and cone length 0.12.
			double small = 0.0004;
			double clipCsBound = Math.Min(CurrentViewPortData.clipX, CurrentViewPortData.clipY) / 5;
			// Dropping the translation first means the matrix read back holds only rotation, so
			// the triad turns with the model but does not follow pans.
			RemoveModelViewMatrixTranslation();
			double[] curMat = new double[16];
			gl.GetDoublev(gl.MODELVIEW_MATRIX, curMat);
			gl.LoadIdentity();
			// The triad origin sits 0.8*clipCsBound in from the upper right corner of the view
			// volume, with z at 49 times sphereRadius, just inside the ±50 times range
			// SetViewVolume gives the projection; the model's rotation is then applied on top.
			gl.Translated(CurrentViewPortData.clipX - clipCsBound * 0.8, CurrentViewPortData.clipY - clipCsBound * 0.8,
				CurrentViewPortData.sphereRadius * 49);
			gl.MultMatrixd(curMat);
			// One quadric serves all three axes and is deleted at the end, so the create and
			// delete must stay paired.
			nint quadratic = glu.NewQuadric();
			gl.Color3f(0, 0, 0);
			glu.Sphere(quadratic, small * 1.5 * clipCsBound * 100, 10, 10);
			gl.Color3f(1, 0, 0);
			// A +90 turn about Y points the quadric's local z onto +X; each axis is drawn as
			// shaft, move to the shaft end, a half-turned disk capping the cone base, then the
			// cone to a point.
			gl.Rotatef(90, 0, 1, 0);
			glu.Cylinder(quadratic, small * clipCsBound * 100, small * clipCsBound * 100, small * 10 * clipCsBound * 100, 10, 10);
			gl.Translated(0, 0, small * 10 * clipCsBound * 100);
			gl.Rotatef(180, 0, 1, 0);
			glu.Disk(quadratic, 0d, small * clipCsBound * 100 * 2, 10, 5);
			gl.Rotatef(-180, 0, 1, 0);
			glu.Cylinder(quadratic, small * 2 * clipCsBound * 100, 0, small * 3 * clipCsBound * 100, 10, 10);
			// The label offset lies along the current local z, 0.24*clipCsBound beyond the shaft
			// end for X and Z and 0.16*clipCsBound for Y.
			double[] list = new double[3];
			list[2] = small * 6 * clipCsBound * 100;
			GlUtility.GenXList(list);
			// Moving back to the shaft base and undoing the Y turn restores the model frame; the
			// -90 turn about X then points local z onto +Y.
			gl.Translated(0, 0, -small * 10 * clipCsBound * 100);
			gl.Color3f(0, 1, 0);
			gl.Rotatef(-90, 0, 1, 0);
			gl.Rotatef(-90, 1, 0, 0);
			glu.Cylinder(quadratic, small * clipCsBound * 100, small * clipCsBound * 100, small * 10 * clipCsBound * 100, 10, 10);
			gl.Translated(0, 0, small * 10 * clipCsBound * 100);
			gl.Rotatef(180, 1, 0, 0);
			glu.Disk(quadratic, 0d, small * clipCsBound * 100 * 2, 10, 5);
			gl.Rotatef(-180, 1, 0, 0);
			glu.Cylinder(quadratic, small * 2 * clipCsBound * 100, 0, small * 3 * clipCsBound * 100, 10, 10);
			list[0] = 0;
			list[1] = 0;
			list[2] = small * 4 * clipCsBound * 100;
			GlUtility.GenYList(list);
			// The Y axis turn is not undone; a second -90 about X plus 180 about Y puts local z
			// back onto the model's +Z for the blue axis.
			gl.Translated(0, 0, -small * 10 * clipCsBound * 100);
			gl.Color3f(0, 0, 1);
			gl.Rotatef(-90, 1.0f, 0.0f, 0.0f);
			gl.Rotatef(180, 0.0f, 1.0f, 0.0f);
			glu.Cylinder(quadratic, small * clipCsBound * 100, small * clipCsBound * 100, small * 10 * clipCsBound * 100, 10, 10);
			gl.Translated(0, 0, small * 10 * clipCsBound * 100);
			gl.Rotatef(180, 1.0f, 0.0f, 0.0f);
			glu.Disk(quadratic, 0d, small * clipCsBound * 100 * 2, 10, 5);
			gl.Rotatef(-180, 1.0f, 0.0f, 0.0f);
			glu.Cylinder(quadratic, small * 2 * clipCsBound * 100, 0, small * 3 * clipCsBound * 100, 10, 10);
			gl.Rotatef(180, 0.0f, 0.0f, 1.0f);
			list[0] = 0;
			list[1] = 0;
			list[2] = small * 6 * clipCsBound * 100;
			GlUtility.GenZList(list);
			// The colour is left black and the quadric released so later unlit drawing does not
			// inherit the blue.
			gl.Color3f(0, 0, 0);
			glu.DeleteQuadric(quadratic);
		}

		/// <summary>
		/// Draws the3 d.
		/// </summary>
		private void Draw3D()
		{
			gl.PushMatrix();
			// Subtracting the bounding centre set by UpdateViewPortData puts the model centre at
			// the origin that the view rotation turns about.
			gl.Translated(-m_ViewportData.centX, -m_ViewportData.centY, -m_ViewportData.centZ);

			// In lighting scheme 2 filled polygons get a -1,-1 depth offset for the whole pass;
			// the matching disable at the end must stay on the same condition.
			if (LoadSettings.m_LoadSettings.displayQuality.lightingScheme == 2)
			{
				gl.Enable(gl.POLYGON_OFFSET_FILL);
				gl.PolygonOffset(-1.0f, -1.0f);
			}
			// Clipping is set up before any entity is drawn so every following list is cut by the
			// section plane.
			Do_Clipping();

			// Setup the lighting.
			gl.Enable(gl.LIGHTING);
			gl.Enable(gl.LIGHT1);
			gl.Enable(gl.LIGHT2);
			DisplayIsolatedEntities();
			// The flag is raised by SetStandardView, so display nodes get a full Draw only once
			// after a view change and the flag is then cleared.
			if (NedDrawDisplyNode)
			{
				DrawDisplayNodes();
				NedDrawDisplyNode = false;
			}
			// ProcessEntities is reached through the IDisplayControlBase interface.
			IDisplayControlBase controlBase = this as IDisplayControlBase;
			if (controlBase != null)
			{
				controlBase.ProcessEntities();
			}
			if (LoadSettings.m_LoadSettings.displayQuality.lightingScheme == 2)
			{
				gl.Disable(gl.POLYGON_OFFSET_FILL);
			}
			gl.PopMatrix();
		}

		/// <summary>
		/// Sets the view volume.
		/// </summary>
		public void SetViewVolume()
		{
			// The aspect ratio is normalised to the smaller side: an 800x400 control gives wPct 2
			// and hPct 1, so with sphereRadius 10 and scale 1 clipX is 20, clipY 10 and the depth
			// range is ±500.
			double minVal = Math.Min(Width, Height);
			double wPct = Width / minVal, hPct = Height / minVal;         // Based on aspect
			double nRange = m_ViewportData.sphereRadius * 50;
			// The context is made current first because the projection calls act on whichever
			// context is current.
			m_renderingContext.MakeCurrent();
			{
				gl.MatrixMode(gl.PROJECTION);            //正交投影
				gl.LoadIdentity();
				m_ViewportData.clipX = wPct * m_ViewportData.sphereRadius * m_ViewportData.scale;
				m_ViewportData.clipY = hPct * m_ViewportData.sphereRadius * m_ViewportData.scale;
				gl.Ortho(-m_ViewportData.clipX, m_ViewportData.clipX,
					-m_ViewportData.clipY, m_ViewportData.clipY, nRange, -nRange);
				gl.MatrixMode(gl.MODELVIEW);
			}
		}
		/// <summary>
		/// Processes the shared gl lists.
		/// </summary>
		private void ProcessSharedGlLists()
		{
			// Entries are unboxed as uint, which matches the values SetSharedWireFrameList adds; a
			// boxed value of another type would throw here.
			if (m_openGlList == null || m_openGlList.Count == 0)
			{
				return;
			}
			int cnt = m_openGlList.Count;
			for (int i = 0; i < cnt; i++)
			{
				uint listId = (uint)m_openGlList[i];
				// Outside the two shaded modes each list is drawn unlit in black.
				if (DisplayType != ShadeMode.wireframeshading && DisplayType != ShadeMode.shading)
				{
					GlUtility.LightsOFF();
					gl.Color3f(0, 0, 0);
				}
				gl.CallList(listId);
				if (DisplayType != ShadeMode.wireframeshading && DisplayType != ShadeMode.wireframeshading)
				{
					GlUtility.LightsON();
				}
			}

		}

		/// <summary>
		/// Processes the entities.
		/// </summary>
		public void ProcessEntities()
		{
			// With geometry shown, lists shared into this control are drawn before its own
			// geometry; with geometry hidden, lists are still published to shared controls and
			// only section entities are drawn, with section arrows redrawn.
			if (!HIDEGEOMENTITY)
			{
				ProcessSharedGlLists();
				ProcessGeometry();
			}
			else
			{
				ShareGLLists();
				DrawSectionEntities(true);
			}
		}

		/// <summary>
		/// Renders the selec and highlight entys.
		/// </summary>
		private void RenderSelecAndHighlightEntys()
		{
			// Section entities are drawn while clipping may still be on; clip plane 0 is then
			// disabled so selected and highlighted entities and display nodes are drawn uncut,
			// both sets of nodes in red.
			DrawSectionEntities(false);
			gl.Disable(gl.CLIP_PLANE0);
			((ICADDisplayControlBase)this).DisplaySelectedEntity(m_SelectedList);
			((ICADDisplayControlBase)this).DisplayHighlightEntity(m_HighlightList);
			RedrawDisplayNodes(false);
			DisplayHighSelNodes(this.m_SelectedList, new float[] { 1, 0, 0, 1 });
			DisplayHighSelNodes(this.m_HighlightList, new float[] { 1, 0, 0, 1 });
		}

		/// <summary>
		/// Draws the section entities.
		/// </summary>
		/// <param name="bNeedRedrawSecArrow">The b need redraw sec arrow.</param>
		protected void DrawSectionEntities(bool bNeedRedrawSecArrow)
		{
			// Only the first entry in m_ClipInfoFromTool is used; with no entry the section arrow
			// is cleared.
			if (m_ClipInfoFromTool.Count > 0)
			{
				ClipPlane clipInfo = (ClipPlane)m_ClipInfoFromTool[0];
				if (clipInfo.m_bNeedClipPlane)
				{
					DrawClipPlane();
				}
				if (clipInfo.m_isShowOutLine)
				{
					gl.CallList(clipInfo.m_GlSecOutLineList);
				}
				if (clipInfo.m_ShowSecInfor)
				{
					DisplaySecInfor(clipInfo, clipInfo.m_SecInformation);
				}
				if (clipInfo.m_ShowSecArrow)
				{
					DrawSectionArrow(clipInfo);
				}
				else
				{
					ClearSectionArrow();
				}
			}
			else
			{
				ClearSectionArrow();
			}
			// Only display nodes that are PMI items of subtype SectionArrow are redrawn.
			if (bNeedRedrawSecArrow)
			{
				for (int i = 0; i < m_DisplayNodes.Count; i++)
				{
					IDisplayTreeNode tempNode = m_DisplayNodes[i] as IDisplayTreeNode;
					if (tempNode != null)
					{
						PMIItemNode node = tempNode as PMIItemNode;
						if (node != null && node.GetEsDataSubType() == UnifiedInterop.ESDATASUBTYPE.SectionArrow)
						{
							node.ReDraw();
						}
					}
				}
			}
		}

		/// <summary>
		/// Processes the geometry.
		/// </summary>
		public void ProcessGeometry()
		{
			// Transparency state is set before any combined list is drawn so blending and material
			// alpha apply to all of them; a list id of 0 means no list.
			SetTransperency();
			if (COMBINEDPOINTLIST > 0)
			{
				gl.CallList(COMBINEDPOINTLIST);
			}
			switch (m_displayType)
			{
				case ShadeMode.shading:
					DisplayCombinedFaceList();
					break;
				case ShadeMode.wireframeshading:
					{
						// With full opacity edges go down first and faces after; when translucent,
						// faces go first so the edges, drawn with the same alpha, blend over them.
						if (TRANSPERENCY == 1.0f)
						{
							DisplayCombinedEdgeList();
							DisplayCombinedFaceList();
						}
						else
						{
							DisplayCombinedFaceList();
							DisplayCombinedEdgeList();
						}
						break;
					}
				case ShadeMode.wireframe:
					{
						// Without an edge list the face list is rendered in wireframe with black
						// lighting values instead.
						if (COMBINEDEDGELIST > 0)
						{
							GlUtility.LightsOFF();
							gl.Color3f(0, 0, 0);
							gl.LineWidth(1.4f);
							gl.CallList(COMBINEDEDGELIST);
							gl.CallList(COMBINEDGRAYORHIDDENOPTID);
							gl.LineWidth(1.0f);
							GlUtility.LightsON();
						}
						else
						{
							uint list = COMBINED_FACELIST_All;
							float[] lightingMode = new float[] { 0.0f, 0.0f, 0.0f };
							GlUtility.RenderWireFrameMode(list, lightingMode);
						}
					}
					break;
				case ShadeMode.HiddenlineGray:
					{
						gl.CallList(COMBINEDGRAYORHIDDENOPTID);
						GlUtility.RenderHiddenLineWithGrayMode(COMBINED_FACELIST_All, COMBINEDEDGELIST);
					}
					break;
				case ShadeMode.Hiddenlineremove:
					{
						GlUtility.RenderHiddenLineRemoveMode(COMBINED_FACELIST_All, COMBINEDEDGELIST);
						gl.CallList(COMBINEDGRAYORHIDDENOPTID);
					}
					break;
			}
			// Lists are published after drawing, and blending is switched off before selection and
			// highlight so those draw opaque.
			ShareGLLists();
			if (TRANSPERENCY < 1.0f)
			{
				gl.Disable(gl.BLEND);
			}
			RenderSelecAndHighlightEntys();
		}

		/// <summary>
		/// Displays the combined flat/shaded face list.
		/// </summary>
		private void DisplayCombinedFaceList()
		{
			// Since && binds tighter than ||, the whole face list is drawn in one call when
			// TRANSPERENCY is not 1 or the document exists without transparent entities; at
			// TRANSPERENCY 1 with a null document or one holding transparent entities, opaque and
			// translucent lists are drawn separately.
			if (TRANSPERENCY != 1 || CADDOCUMENT != null && !CADDOCUMENT.HasTransparentEntities)
			{
				if (COMBINED_FACELIST_All > 0)
				{
					gl.CallList(COMBINED_FACELIST_All);
				}
				return;
			}

			// Display opaques first, when transparentEntityList has transparent entities.
			DisplayOpaqueFaces();

			// Display transparent entities.
			DisplayTransparentFaces();

			// The split path resets front and back diffuse to the default afterwards so the
			// translucent list's material does not carry into later drawing.
			RestoreMaterialColor(gl.FRONT, gl.DIFFUSE);
			RestoreMaterialColor(gl.BACK, gl.DIFFUSE);
		}

		/// <summary>
		/// When the document has transparent entities, face culling is off while the opaque list is
		/// drawn and turned back on after it.
		/// </summary>
		private void DisplayOpaqueFaces()
		{
			if (COMBINED_FACELIST_Opaque < 1) { return; }
			bool needFaceCulling = CADDOCUMENT != null && CADDOCUMENT.HasTransparentEntities;
			if (needFaceCulling)
			{
				gl.Disable(gl.CULL_FACE);
			}
			gl.CallList(COMBINED_FACELIST_Opaque);
			if (needFaceCulling)
			{
				gl.Enable(gl.CULL_FACE);
			}
		}

		/// <summary>
		/// At TRANSPERENCY 1 this method sets up its own blending: no culling, two-sided lighting
		/// and no depth writes, all undone after the call; below 1 it relies on the state
		/// SetTransperency already set. It is also recorded into the shared transparent list, so
		/// these state changes become part of that list.
		/// </summary>
		private void DisplayTransparentFaces()
		{
			if (COMBINED_FACELIST_Translucent < 1 || !GlUtility.IsGLList(COMBINED_FACELIST_Translucent)) { return; }
			if (TRANSPERENCY == 1)
			{
				gl.Disable(gl.CULL_FACE);
				gl.LightModeli(gl.LIGHT_MODEL_TWO_SIDE, 1);
				//Turn off the 3D buffer mode
				gl.DepthMask(false);
				gl.BlendFunc(gl.SRC_ALPHA, gl.ONE_MINUS_SRC_ALPHA);
				gl.Enable(gl.BLEND);
			}
			gl.CallList(COMBINED_FACELIST_Translucent);
			if (TRANSPERENCY == 1)
			{
				gl.LightModeli(gl.LIGHT_MODEL_TWO_SIDE, 0);
				//Openning the 3D buffer mode.
				gl.DepthMask(true);
				gl.Enable(gl.CULL_FACE);
				gl.Disable(gl.BLEND);
			}
		}

		/// <summary>
		/// Displays the combined flat/shaded edge list.
		/// </summary>
		private void DisplayCombinedEdgeList()
		{
			// Edges take alpha from TRANSPERENCY so they fade with the model; lighting is switched
			// off only when the model is opaque.
			if (COMBINEDEDGELIST < 1 || !GlUtility.IsGLList(COMBINEDEDGELIST)) { return; }
			if (TRANSPERENCY == 1.0f)
			{
				GlUtility.LightsOFF();
			}
			gl.Color4f(0.0f, 0.0f, 0.0f, TRANSPERENCY);
			gl.LineWidth(1.4f);
			gl.CallList(COMBINEDEDGELIST);
			gl.LineWidth(1.0f);
			if (TRANSPERENCY == 1.0f)
			{
				GlUtility.LightsON();
			}
		}

		/// <summary>
		/// Restores the default material color.
		/// </summary>
		/// <param name="faceSide">The face side.</param>
		/// <param name="propName">Name of the property.</param>
		private void RestoreMaterialColor(int faceSide, int propName)
		{
			// OpenGL's default diffuse material is (0.8, 0.8, 0.8, 1); the value is written back
			// only when the current one differs.
			float[] materialAmbAndDiff = new float[4];
			gl.GetMaterialfv(faceSide, propName, materialAmbAndDiff);
			if (materialAmbAndDiff[0] != 0.8f || materialAmbAndDiff[1] != 0.8f || materialAmbAndDiff[2] != 0.8f || materialAmbAndDiff[3] != 1.0f)
			{
				materialAmbAndDiff[0] = materialAmbAndDiff[1] = materialAmbAndDiff[2] = 0.8f;
				materialAmbAndDiff[3] = 1.0f;
				gl.Materialfv(faceSide, propName, materialAmbAndDiff);
			}
			materialAmbAndDiff = null;
		}

		/// <summary>
		/// Shares the GL lists with the shared controls.
		/// </summary>
		protected void ShareGLLists()
		{
			// Lists are shared only when at least one shared control exists; the hidden-line modes
			// always share edges, while the other modes check that the list ids are non-zero.
			if (SharedControls.Count <= 0) { return; }
			bool needFaceToShare = false;
			bool needEdgeToshare = false;
			switch (m_displayType)
			{
				case ShadeMode.shading:
					if (COMBINED_FACELIST_Opaque > 0u || COMBINED_FACELIST_Translucent > 0u)
					{
						needFaceToShare = true;
					}
					break;
				case ShadeMode.wireframeshading:
					{
						if (COMBINED_FACELIST_Opaque > 0u || COMBINED_FACELIST_Translucent > 0u)
						{
							needFaceToShare = true;
						}
						if (COMBINEDEDGELIST > 0u)
						{
							needEdgeToshare = true;
						}
						break;
					}
				case ShadeMode.wireframe:
					{
						if (COMBINEDEDGELIST > 0)
						{
							needEdgeToshare = true;
						}
						break;
					}
				case ShadeMode.HiddenlineGray:
					{
						needEdgeToshare = true;
						break;
					}
				case ShadeMode.Hiddenlineremove:
					{
						needEdgeToshare = true;
						break;
					}
			}
			SetSharedWireFrameList(needFaceToShare, needEdgeToshare);
		}

		/// <summary>
		/// Sets the transparency.
		/// </summary>
		private void SetTransperency()
		{
			// Below full opacity the current colour and front and back ambient/diffuse become
			// white with alpha TRANSPERENCY, and the depth test is set to GREATER; ProcessGeometry
			// later turns only blending off.
			if (TRANSPERENCY < 1.0f)
			{
				float[] specular = { 1.0f, 1.0f, 1.0f, TRANSPERENCY };
				// Enable blending use Alpha as color
				gl.Enable(gl.BLEND);				
				{
					gl.BlendFunc(gl.SRC_ALPHA, gl.ONE_MINUS_SRC_ALPHA);
					gl.Color4f(specular[0], specular[1], specular[2], specular[3]);
					// Setup the Reflectance Property before rendering
					gl.Materialfv(gl.FRONT_AND_BACK, gl.AMBIENT_AND_DIFFUSE, specular);
					gl.DepthFunc(gl.GREATER);
				}
			}
			else
			{
				gl.Disable(gl.BLEND);
			}
		}
		/// <summary>
		/// Tag of the shared transparent list; 0 means not yet allocated, and once allocated it is
		/// reused for every recording.
		/// </summary>
		private uint m_sharedTransparentList;

		/// <summary>
		/// Sets the shared wire frame list.
		/// </summary>
		/// <param name="needFaceToShare">The need face to share.</param>
		/// <param name="needEdgeToshare">The need edgeto share.</param>
		private void SetSharedWireFrameList(bool needFaceToShare, bool needEdgeToshare)
		{
			// The list is rebuilt each call in a fixed order: opaque faces, the recorded
			// transparent list, then edges; with no faces it holds the gray/hidden list followed
			// by the edge list.
			if (OpenGlList != null && SharedControls.Count > 0)
			{
				OpenGlList.Clear();

				if (needFaceToShare)
				{
					OpenGlList.Add(COMBINED_FACELIST_Opaque);
					// The list is re-recorded under one tag on each call. It captures the same
					// state handling that DisplayTransparentFaces uses.
					if (m_sharedTransparentList == 0)
					{
						m_sharedTransparentList = (uint)UniqueIDGenerator.GetUniqueTag();
					}
					uint transparentList = m_sharedTransparentList;
					// If the translucent list is missing, DisplayTransparentFaces returns at once,
					// so an empty recording is still added.
					GlUtility.CreateNewList(transparentList);
					DisplayTransparentFaces();
					GlUtility.EndList();
					OpenGlList.Add(transparentList);
				}

				if (needFaceToShare && needEdgeToshare)
				{
					OpenGlList.Add(COMBINEDEDGELIST);
				}

				if (!needFaceToShare && needEdgeToshare)
				{
					OpenGlList.Add(COMBINEDGRAYORHIDDENOPTID);
					OpenGlList.Add(COMBINEDEDGELIST);
				}
			}
		}

		/// <summary>
		/// Redraws the display nodes.
		/// </summary>
		/// <param name="pick">The pick.</param>
		public void RedrawDisplayNodes(bool pick)
		{
			// With pick true only pickable nodes are redrawn; with pick false every node is.
			if (m_DisplayNodes == null)
			{
				return;
			}
			if (m_DisplayNodes.Count == 0)
			{
				return;
			}
			for (int i = 0; i < m_DisplayNodes.Count; i++)
			{
				IDisplayTreeNode tempNode = m_DisplayNodes[i] as IDisplayTreeNode;
				if (tempNode != null)
				{
					if (tempNode.IsPickable() || !pick)
					{
						tempNode.ReDraw();
					}
				}
			}
		}
		/// <summary>
		/// Draws the display nodes.
		/// </summary>
		public void DrawDisplayNodes()
		{
			// Unlike RedrawDisplayNodes this expects m_DisplayNodes to be non-null and calls Draw,
			// not ReDraw.
			for (int i = 0; i < m_DisplayNodes.Count; i++)
			{
				IDisplayTreeNode tempNode = m_DisplayNodes[i] as IDisplayTreeNode;
				if (tempNode != null)
				{
					tempNode.Draw();
				}
			}
		}
		/// <value>The current rendering context.</value>
		public DRARINIX.OpenGL.Context CurrentRenderingContext
		{
			get { return m_renderingContext; }
		}
		/// <value>The current view port data.</value>
		public ViewPortData CurrentViewPortData
		{
			get { return m_ViewportData; }
			set { m_ViewportData = value; }
		}
		/// <value>The bounding box.</value>
		public virtual Box3D BoundingBox
		{
			// Boxes are merged starting from null, so with no DRARINIXTreeNode entries the result
			// is null; UpdateViewPortData reads its fields directly.
			get
			{
				// A display with no CAD document (the model compare's) frames its display nodes.
				if (CADDOCUMENT == null)
				{
					Box3D box = null;
					foreach (object node in m_DisplayNodes)
					{
						if (node is DRARINIXTreeNode)
							box = Box3D.Add(box, (node as DRARINIXTreeNode).GetNodeBoundingBox());
					}
					return box;
				}
				return CADDOCUMENT.GetDocumentBoundingBox();
			}
		}
		/// <value>The m_open gl list.</value>
		public ArrayList OpenGlList
		{
			get { return m_openGlList; }
			set { m_openGlList = value; }


		}
		/// <value>Type of the display.</value>
		public ShadeMode DisplayType
		{
			get { return m_displayType; }
			set { m_displayType = value; }
		}
		/// <value>The direction of the view.</value>
		public StandardViewDirection ViewDirection
		{
			set
			{
				SetStandardView(value);
			}
			get
			{
				return m_StandardViewDir;
			}
		}
		/// <summary>
		/// Sets the standard view.
		/// </summary>
		/// <param name="viewDir">The view dir.</param>
		public void SetStandardView(StandardViewDirection viewDir)
		{
			// The view transform is built from two alignment steps, a translation and a rotation,
			// combined and then combined with the fixed rotation for viewDir; the result is
			// flattened to 16 values and loaded into the modelview matrix in place of the current
			// one.
			m_StandardViewDir = viewDir;

			//Compute Rotation
			double[,] viewRotation = null;
			double[,] rotationMax2Screen = null;
			double[,] transMax2Screen = null;
			bool bNewDirIsParallelToCurTrial = false;

			// Do viewing eye transform
			DoNormalDirAlignment(ref bNewDirIsParallelToCurTrial, ref transMax2Screen);
			DoHorzVertDirAlignment(bNewDirIsParallelToCurTrial, ref rotationMax2Screen);

			double[,] viewTransformMatrix = new double[4, 4];
			MathUtil.Matrix4X4.Product(rotationMax2Screen, transMax2Screen, ref viewTransformMatrix);

			rotationMax2Screen = null;
			transMax2Screen = null;

			//Compute Rotation
			GetRotateInfo(viewDir, ref viewRotation);

			double[,] curObjTransformMatrix = new double[4, 4];
			MathUtil.Matrix4X4.Product(viewTransformMatrix, viewRotation, ref curObjTransformMatrix);

			viewTransformMatrix = null;
			viewRotation = null;

			//Get the transformation matrix about the object.
			double[] transformMatrix = new double[16];
			MathUtil.Matrix4X4.GetTransformationMatrixValue(curObjTransformMatrix, ref transformMatrix);
			curObjTransformMatrix = null;

			//Assign the matrix into the gl current matrix
			gl.MatrixMode(gl.MODELVIEW);
			gl.LoadIdentity();
			gl.MultMatrixd(transformMatrix);

			// After the matrix changes, display nodes are marked for a full draw, edges are
			// regenerated, shared controls get the new matrix and the screen axes are recomputed.
			NedDrawDisplyNode = true;
			RegenerateDisplayEdgesForthisView();
			UpdateSharedControlsMatrix();
			GlUtility.ComputeScreenXYZAxesTransform();

            // The Spin tool is enabled for every standard direction except the isometric one,
            // which turns it off.
            if (viewDir != StandardViewDirection.kIsoView)
            {
                ToolbarUtility.SetToolEnableState(cameraToolbarsManager, "Spin", true);
            }
            else
            {
                TurnOffSpinTool();
            }
        }

		/// <summary>
		/// Regenerates the display edges forthis view.
		/// </summary>
		public virtual void RegenerateDisplayEdgesForthisView()
		{

		}



		/// <summary>
		/// Fits the window.
		/// </summary>
		protected void FitWindow()
		{
			// This recentres and resizes the view sphere but does not call SetViewVolume, so the
			// projection changes only when that runs.
			UpdateViewPortData();
			RemoveModelViewMatrixTranslation();
		}

		/// <summary>
		/// Removes the model view matrix translation.
		/// </summary>
		private void RemoveModelViewMatrixTranslation()
		{
			double[] curMat = new double[16];
			gl.GetDoublev(gl.MODELVIEW_MATRIX, curMat);
			// In OpenGL's column-major layout 12, 13 and 14 hold the translation and 3, 7 and 11
			// the bottom row; zeroing them keeps the upper 3x3 and element 15.
			curMat[3] = curMat[7] = curMat[11] = curMat[12] = curMat[13] = curMat[14] = 0;
			gl.LoadIdentity();
			gl.MultMatrixd(curMat);
			curMat = null;
		}

		/// <summary>
		/// Updates the view port data.
		/// </summary>
		private void UpdateViewPortData()
		{
			Box3D bound = BoundingBox;
			// The centre is the box midpoint and the radius half the diagonal: a box from (0,0,0)
			// to (4,3,0) gives centre (2, 1.5, 0) and radius 2.5.
			m_ViewportData.centX = (bound.xmin + bound.xmax) * 0.5;
			m_ViewportData.centY = (bound.ymin + bound.ymax) * 0.5;
			m_ViewportData.centZ = (bound.zmin + bound.zmax) * 0.5;

			m_ViewportData.scale = 1.0;
			double dx = bound.xmax - bound.xmin, dy = bound.ymax - bound.ymin, dz = bound.zmax - bound.zmin;
			double r = Math.Sqrt(dx * dx + dy * dy + dz * dz) / 2;
			// A point-sized box gets dx=dy=dz=0.0001, so sphereRadius becomes sqrt(0.0003)/2,
			// about 0.0087.
			if (r == 0)
			{
				dx = dy = dz = 0.0001;
				m_ViewportData.sphereRadius = Math.Sqrt(dx + dy + dz) / 2;
				return;
			}

			// A box smaller than 1e-6 takes its radius from its maximum corner coordinates instead
			// of its size.
			if (r < 0.000001)
			{
				dx = bound.xmax;
				dy = bound.ymax;
				dz = bound.zmax;
				m_ViewportData.sphereRadius = Math.Sqrt(dx + dy + dz) / 2;
				return;
			}
			m_ViewportData.sphereRadius = r;
		}

		/// <summary>
		/// Gets the rotate information.
		/// </summary>
		/// <param name="viewDir">The view dir.</param>
		/// <param name="viewRotation">The view rotation.</param>
		private void GetRotateInfo(StandardViewDirection viewDir, ref double[,] viewRotation)
		{
			// The matrix starts as identity, so a direction outside the switch leaves it
			// unrotated.
			viewRotation = new double[4, 4];
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					viewRotation[i, j] = (i == j) ? 1.0 : 0.0;
				}
			}
			switch (viewDir)
			{
				case StandardViewDirection.kFrontView:
				case StandardViewDirection.kBackView:
					{
						MathUtil.EsVector aboutAxisVector = new MathUtil.EsVector(0.0, 1.0, 0.0);
						// Front uses angle 0 and back -π about Y; left and right turn a quarter
						// about Y, top and bottom a quarter about X, with opposite signs.
						double viewRotationAngle = ((viewDir == StandardViewDirection.kBackView ? -Math.PI : 0));
						viewRotation = MathUtil.MathUtility.CreateRotationAboutOrigin(aboutAxisVector.coord, viewRotationAngle);
						break;
					}
				case StandardViewDirection.kLeftView:
				case StandardViewDirection.kRightView:
					{
						MathUtil.EsVector aboutAxisVector = new MathUtil.EsVector(0.0, 1.0, 0.0);
						double viewRotationAngle = ((viewDir == StandardViewDirection.kLeftView ? -Math.PI * 0.5 : Math.PI * 0.5));
						viewRotation = MathUtil.MathUtility.CreateRotationAboutOrigin(aboutAxisVector.coord, viewRotationAngle);
						break;
					}
				case StandardViewDirection.kTopView:
				case StandardViewDirection.kBottomView:
					{
						MathUtil.EsVector aboutAxisVector = new MathUtil.EsVector(1.0, 0.0, 0.0);
						double viewRotationAngle = Math.PI / 2.0 * ((viewDir == StandardViewDirection.kBottomView) ? 1.0 : -1.0);
						viewRotation = MathUtil.MathUtility.CreateRotationAboutOrigin(aboutAxisVector.coord, viewRotationAngle);
						break;
					}
				case StandardViewDirection.kIsoView:
					{
						MathUtil.EsVector aboutAxisVector = new MathUtil.EsVector(-0.59028665, 0.76927324, 0.24450023);
						double viewRotationAngle = 0.988;
						viewRotation = MathUtil.MathUtility.CreateRotationAboutOrigin(aboutAxisVector.coord, viewRotationAngle);
						break;
					}
			}
		}

		/// <summary>
		/// Gets the dir vector.
		/// </summary>
		/// <param name="selDir">The sel dir.</param>
		/// <returns>DRARINIX.MathUtil.EsUnitVector.</returns>
		private EsUnitVector GetDirVector(FRONT_VIEW_DIRECTIONS selDir)
		{
			// One component is set to ±1 per enum value; any other value returns the vector as
			// constructed.
			EsUnitVector dir = new EsUnitVector();
			switch (selDir)
			{
				case FRONT_VIEW_DIRECTIONS.POSITIVE_10_DIRECTION:
					dir.i = 1;
					break;
				case FRONT_VIEW_DIRECTIONS.NEGTIVE_10_DIRECTION:
					dir.i = -1;
					break;
				case FRONT_VIEW_DIRECTIONS.POSTIVE_01_DIRECTION:
					dir.j = 1;
					break;
				case FRONT_VIEW_DIRECTIONS.NEGTIVE_01_DIRECTION:
					dir.j = -1;
					break;
				case FRONT_VIEW_DIRECTIONS.POSITIVE_001_DIRECTION:
					dir.k = 1;
					break;
				case FRONT_VIEW_DIRECTIONS.NEGTIVE_001_DIRECTION:
					dir.k = -1;
					break;
			}
			return dir;
		}

		/// <summary>
		/// Gets the name of the dir.
		/// </summary>
		/// <param name="selDir">The sel dir.</param>
		/// <param name="dirName">Name of the dir.</param>
		/// <returns><c>true</c> if the direction lies on a main axis, <c>false</c> otherwise.</returns>
		private bool GetDirName(MathUtil.EsUnitVector selDir, ref FRONT_VIEW_DIRECTIONS dirName)
		{
			// The % result against each unit axis is compared for exact equality with 1 or -1,
			// testing X, then Y, then Z; the first match sets dirName, and with no match dirName
			// is left unchanged and false is returned.
			MathUtil.EsUnitVector normVector = new MathUtil.EsUnitVector(1.0f, 0.0f, 0.0f);
			double tempCosense = normVector % selDir;
			//X axis
			if (tempCosense == 1.0f)
			{
				dirName = FRONT_VIEW_DIRECTIONS.POSITIVE_10_DIRECTION;
				return true;
			}
			else if (tempCosense == -1.0f)
			{
				dirName = FRONT_VIEW_DIRECTIONS.NEGTIVE_10_DIRECTION;
				return true;
			}
			//Y axis
			normVector.coord = new double[] { 0.0f, 1.0f, 0.0f };
			tempCosense = normVector % selDir;
			if (tempCosense == 1.0f)
			{
				dirName = FRONT_VIEW_DIRECTIONS.POSTIVE_01_DIRECTION;
				return true;
			}
			else if (tempCosense == -1.0f)
			{
				dirName = FRONT_VIEW_DIRECTIONS.NEGTIVE_01_DIRECTION;
				return true;
			}
			//Z axis
			normVector.coord = new double[] { 0.0f, 0.0f, 1.0f };
			tempCosense = normVector % selDir;
			if (tempCosense == 1.0f)
			{
				dirName = FRONT_VIEW_DIRECTIONS.POSITIVE_001_DIRECTION;
				return true;
			}
			else if (tempCosense == -1.0f)
			{
				dirName = FRONT_VIEW_DIRECTIONS.NEGTIVE_001_DIRECTION;
				return true;
			}
			normVector = null;
			return false;
		}
	}
}
