namespace DRARINIX.TalviNix
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Web.UI;
    using System.Data;
    using System.Drawing;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
    using Infragistics.Win.UltraWinTabControl;
    using System.Windows.Forms;
    using DRARINIX.CADDocuments;
    using DRARINIX.DraveTia;
    using DRARINIX.MelveTor;
    using DRARINIX.CCEGLTK;
    using DRARINIX.CybeLor;
    using DRARINIX.Drivers;
    using DRARINIX.DisplayComponent;
    using DRARINIX.DisplayUtility;
    using DRARINIX.EnSuiteUIUtility;
    using DRARINIX.OpenGL;
    using OpenTK.Graphics.OpenGL;
    using Infragistics.Win.UltraWinToolTip;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Documents.Excel;
    using DRARINIX.LorlaLio;
    using System.Drawing.Imaging;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using DRARINIX.MathUtil;
    using DRARINIX.CoreProfileDisplayUtility;
    using PLMComponents.Parasolid.PK_.Unsafe;
    public sealed partial class DRARINIXPartsCompare : FeatureBase, IFeatureUI
    {
        /// <summary>
        /// Set lazily from the control passed to the core-profile compare methods when still null;
        /// ComparePartPart_inCoreProfile later re-reads it from the document's display control
        /// after sampling points.
        /// </summary>
        CompareDisplayControlGL4 m_displayControl = null;

        /// <summary>
        /// Shader for parts whose material alpha is exactly 1, taken from the Model category;
        /// DisplayDocument switches to m_alphaShader when the alpha is below 1.
        /// </summary>
        ICCEShader m_opaqueShader = null;
        /// <summary>
        /// Shader from the ModelAlpha category, chosen by DisplayDocument for any part drawn with
        /// alpha below 1.
        /// </summary>
        ICCEShader m_alphaShader = null;
        /// <summary>
        /// Copies of the root nodes made by SetCompareDocNodes. After the swaps in
        /// SetCompareDocNodes and DoCompare, the first node is the reference whose bodies distances
        /// are measured against, and the second is the one sampled into points.
        /// </summary>
        FileItemNode m_firstDocNode = null;
        FileItemNode m_SeconDocNode = null;
        /// <summary>
        /// Set from the constructor's ComPareOpt; DoCompare picks the compare path from it, and the
        /// tab handler uses it to size the points tab.
        /// </summary>
        COMPAREFILETYPE m_CompareType;
        /// <summary>
        /// Display-list ids for the faces and edges of each document; they stay 0 until SetGLList
        /// stores the ids compiled by the compare methods, and End deletes them.
        /// </summary>
        uint m_firstDocFaceGLID = 0;
        uint m_firstDocEdgeGLID = 0;
        uint m_secondDocFaceGLID = 0;
        uint m_secondDocEdgeGLID = 0;
        /// <summary>
        /// Density index that the current points were sampled with. The radio-button handler
        /// compares the live selection against it to enable Recompute only when a different density
        /// is chosen.
        /// </summary>
        int m_checkedindexvalue = 0;
        /// <summary>
        /// Per-category counts. SetPointColor increments them while colouring, and
        /// DisplayPercentagePtCategoryList turns them into percentages and sets them back to 0, so
        /// every pass starts from zero.
        /// </summary>
        int greater_PointsCount = 0;
        int between_PointsCount = 0;
        int lower_PointsCount = 0;
        /// <summary>
        /// Id reserved at construction for the list that ApplyCompMaterials recompiles on each
        /// colour change and ReDraw calls.
        /// </summary>
        uint m_RedrawList = (uint)UniqueIDGenerator.GetUniqueTag();
        /// <summary>
        /// List holding the coloured points. In the point compares it carries the same id that
        /// SetGLList stores as the second document's edge list.
        /// </summary>
        uint m_CloudGlId = 0;
        /// <summary>
        /// RGBA arrays built by ApplyGroupColors, where index 3 is opacity. The draw methods return
        /// early while either is null.
        /// </summary>
        float[] m_compFirstPartMaterial = null;
        float[] m_compSecondPartMaterial = null;
        /// <summary>
        /// Colour of the reference part, or of the cloud-density picker in point mode; m_color2 is
        /// the second part's colour and is reset to green by the point paths.
        /// </summary>
        Color m_color1 = Color.Empty;
        Color m_color2 = Color.Empty;
        /// <summary>
        /// Transparency from 0 to 1, fed by the sliders; ApplyGroupColors turns each value into
        /// opacity as 1 minus the value.
        /// </summary>
        double m_alpha1 = 0.7;
        double m_alpha2 = 0.4;
        /// <summary>
        /// Distance bounds in internal units. A distance at or above m_dLowerTolerence is not
        /// acceptable, one at or below m_dHigherTolerence is very good, and anything in between is
        /// within limits, so valid input keeps m_dHigherTolerence below m_dLowerTolerence.
        /// </summary>
        double m_dLowerTolerence = 0.0;
        double m_dHigherTolerence = 0.0;
        /// <summary>
        /// One Pair per measured point: First is the double[3] position and Second the boxed double
        /// distance. Recolouring, the percentages and the workbook export all read it.
        /// </summary>
        ArrayList m_aPointDataCollection = new ArrayList();
        // Per-part mesh list ids, keyed by the face or edge list that calls them.
        Dictionary<uint, List<uint>> m_meshPartLists = new Dictionary<uint, List<uint>>();
        /// <summary>
        /// True when the second document is sampled into points and compared by distance; false
        /// when the two parts are only overlaid in their own colours.
        /// </summary>
        bool l_bisPartGeomCompare = true;
        /// <summary>
        /// Horizontal DPI divided by 96, set in the constructor and used by Dpi to scale panel
        /// sizes.
        /// </summary>
        double aspectRatio = 0.0;
        /// <summary>
        /// Full document names kept for the group-box tooltips, set by SetDocumentNameToUI.
        /// </summary>
        string firstGroupBoxActualText = null;
        string secondGroupBoxActualText = null;
        /// <summary>
        /// Source file names in constructor argument order; only SavetoXLS reads them.
        /// </summary>
        string firstDocName = null;
        string secondDocName = null;
        /// <summary>
        /// Backs acceptableGrid through a DataSet; PopulateGrid adds exactly three rows in
        /// CATEGORY_TYPE order.
        /// </summary>
        DataTable acceptableTable = new DataTable("Acceptable Table");
        ColorDialog colorDlg = new ColorDialog();
        /// <summary>
        /// Colours of the very-good, within-limits and not-acceptable categories. They start equal
        /// to the colours PopulateGrid paints into the grid buttons, and
        /// acceptableGrid_ClickCellButton replaces them.
        /// </summary>
        Color acceptableColor1 = Color.Lime;
        Color acceptableColor2 = Color.Yellow;
        Color acceptableColor3 = Color.Red;
        /// <summary>
        /// Visibility of each category, switched by the grid check boxes. A hidden category's
        /// points are still counted but are not drawn.
        /// </summary>
        bool bShowAcceptable = true;
        bool bShowWithinLimits = true;
        bool bShowNotAcceptable = true;
        /// <summary>
        /// Unit name of the first document, set by SetCompareDocUnit.
        /// </summary>
        string m_sFileUnit=null;
        /// <summary>
        /// The values 0, 1 and 2 equal the row indices of acceptableTable, and the grid handlers
        /// cast a row index straight to this type, so row order and member order must stay the
        /// same.
        /// </summary>
        public enum CATEGORY_TYPE
        {
            ACCEPTABLE,
            WITHIN_LIMITS,
            NOT_ACCEPTABLE
        };

        //Variables added for Core profile view
        bool m_initialColorChange = false;        
        /// <summary>
        /// Exchanges that hold the copied node trees; End clears their data.
        /// </summary>
        MelveTor CompareFirstDocExchange = null;
        MelveTor CompareSecondDocExchange = null;
        /// <summary>
        /// Render tables for the core-profile path. The first comes from the renderer; the second
        /// is created by the compare methods and registered with the renderer.
        /// </summary>
        CCEGLRenderData FirstdocGLRenderTable = null;
        CCEGLRenderData SeconddocGLRenderTable = null;
        /// <summary>
        /// Vertices of the visible points, rebuilt by CreatePointVBO and UpdatePointVBO before
        /// CreateVBOs uploads them.
        /// </summary>
        List<CoreProfileUtility.VertexData> m_vertexDataList = new List<CoreProfileUtility.VertexData>();
        /// <summary>
        /// Only the first entry is used. It is deleted before each rebuild and a VAO is made from
        /// it.
        /// </summary>
        public List<CoreProfileUtility.VboDetails> m_VboCollection = null;
        /// <summary>
        /// A vaoHandle of 0 means there are no points to draw, and DrawPoints returns at once.
        /// </summary>
        CoreProfileUtility.VaoDetails m_VaoObject = new CoreProfileUtility.VaoDetails();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="SourcedocNode"></param>
        /// <param name="SeconDocNode"></param>
        /// <param name="ComPareOpt"></param>
        /// <param name="PointDensityOption"></param>
        public DRARINIXPartsCompare(CADDocumentBase SourcedocNode, CADDocumentBase SeconDocNode, int ComPareOpt, int PointDensityOption)
        {
            // Designer controls must exist before the UI setup, the DPI read and the grid binding
            // below.
            InitializeComponent();
            // Hide HELP button for all feature box
            this.helpButton.Visible = false;
            InitializeUI();
            // Example: at 144 DPI the ratio is 1.5, so Dpi(268) gives 402 pixels.
            aspectRatio = this.CreateGraphics().DpiX / 96f;
            // Starting bounds: 0.000001 is the very-good bound and 0.0001 the not-acceptable
            // bound. SetCompareDocUnit later shows both in the file unit.
            m_dHigherTolerence = 0.000001;
            m_dLowerTolerence = 0.0001;
            // Must come before DoCompare, which dereferences both copied nodes.
            SetCompareDocNodes(SourcedocNode, SeconDocNode);
            m_CompareType = (COMPAREFILETYPE)ComPareOpt;
            // A non-negative option is taken as the density index. Recompute starts disabled
            // because no other density has been chosen yet. A negative option marks a plain part
            // overlay.
            if (PointDensityOption >= 0)
            {
                drarinixCloudPointDisplayDensityRadioButton.CheckedIndex = PointDensityOption;
                CloudDensityRecomputeBtn.Enabled = false;
            }
            else
            {
                l_bisPartGeomCompare = false;
            }

            //For acceptable grid
            acceptableTable.Columns.Add("Check");
            acceptableTable.Columns.Add("Acceptable");
            acceptableTable.Columns.Add("%");
            acceptableTable.Columns.Add("Color");
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(acceptableTable);
            // The table is bound before PopulateGrid so that grid rows exist when PopulateGrid
            // colours acceptableGrid.Rows[0] to Rows[2].
            acceptableGrid.DataSource = dataSet;
            PopulateGrid();
        }

        /// <summary>
        /// Copies each document's root node into a new exchange named after its source file and
        /// creates a display item for each copy.
        /// </summary>
        private void SetCompareDocNodes(CADDocumentBase Sourcedoc, CADDocumentBase SeconDoc)
        {
            // With either document null, both nodes stay null.
            if (Sourcedoc == null || SeconDoc == null)
            {
                return;
            }
            FileItemNode sourceFileRoot = null;
            CompareFirstDocExchange = new MelveTor(Sourcedoc.SourceFileName);
            CompareSecondDocExchange = new MelveTor(SeconDoc.SourceFileName);

            // When the first document is a cloud the roles are swapped, so m_firstDocNode is the
            // copy of the non-cloud document that distances are measured against.
            if (Sourcedoc.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.CLOUD)
            {
                sourceFileRoot = SeconDoc.GetTree().Nodes[0] as FileItemNode;
                m_firstDocNode = SeconDoc.CreateCopyofExistingNodeInNewExchange(sourceFileRoot, CompareFirstDocExchange, null);
                sourceFileRoot = Sourcedoc.GetTree().Nodes[0] as FileItemNode;
                m_SeconDocNode = Sourcedoc.CreateCopyofExistingNodeInNewExchange(sourceFileRoot, CompareSecondDocExchange, null);
            }
            else
            {
                sourceFileRoot = Sourcedoc.GetTree().Nodes[0] as FileItemNode;
                m_firstDocNode = Sourcedoc.CreateCopyofExistingNodeInNewExchange(sourceFileRoot, CompareFirstDocExchange, null);
                sourceFileRoot = SeconDoc.GetTree().Nodes[0] as FileItemNode;
                m_SeconDocNode = SeconDoc.CreateCopyofExistingNodeInNewExchange(sourceFileRoot, CompareSecondDocExchange, null);
            }
            // Display items must exist before the compare methods build GL data from these nodes.
            m_firstDocNode.CreateDisplayItem();
            m_SeconDocNode.CreateDisplayItem();
            // The names follow the argument order, not the swap above.
            firstDocName = Sourcedoc.SourceFileName;
            secondDocName = SeconDoc.SourceFileName;
        }

        /// <summary>
        /// Applies GL material properties to the displayed Part-Part parts before drawing the document again.
        /// </summary>
        /// <param name="firstPartMaterial"></param>
        /// <param name="secondPartMaterial"></param>  
        private void ApplyCompMaterialsCoreProfile(float[] firstPartMaterial, float[] secondPartMaterial)
        {
            // Core-profile colours are drawn at once rather than compiled into m_RedrawList, then
            // the display is refreshed.
            DrawForCoreProfile(firstPartMaterial, secondPartMaterial);
            Document.RefreshDisplay();
        }

        /// <summary>
        /// Displays the first document or the second document.
        /// </summary>
        /// <param name="isFirstDocument"></param>
        private void DisplayDocument(bool isFirstDocument)
        {
            // Draws one document's faces and then its edges in a single colour. After the draws
            // the top-level colour is set to -1 values, so later draws with the same shader keep
            // their own colours.
            if (isFirstDocument)
            {
                // Example: a material alpha of 0.7 is below 1, so the alpha shader is used; an
                // alpha of exactly 1 uses the opaque shader.
                ICCEShader shader = m_compFirstPartMaterial[3] < 1.0 ? m_alphaShader : m_opaqueShader;
                shader.ActivateProgram();

                (shader as ICCEModelDisplayShader).SetShaderTopLevelColor(m_compFirstPartMaterial[0],
                                                                          m_compFirstPartMaterial[1],
                                                                          m_compFirstPartMaterial[2],
                                                                          m_compFirstPartMaterial[3]);
                // The first document is drawn from the renderer's own table, which
                // CreateGLOperationsObject and ProcessBufferData filled.
                FirstdocGLRenderTable = ((((m_displayControl as OpenGlDisplayControl).CADRenderer) as ICADGL4Operations).DocumentGLRenderTable) as CCEGLRenderData;
                FirstdocGLRenderTable.DrawElements(ENTITYTYPE.Face, m_displayControl.ShaderList[ShaderProgramCategory.Model], DRAWCATEGORY.ShadedMode, false);
                FirstdocGLRenderTable.DrawElements(ENTITYTYPE.Edge, m_displayControl.ShaderList[ShaderProgramCategory.Model], DRAWCATEGORY.ShadedMode, false);

                (shader as ICCEModelDisplayShader).SetShaderTopLevelColor(-1, -1, -1, -1);
            }
            else
            {
                // Same shader choice as for the first part, using the second material's alpha.
                ICCEShader shader = m_compSecondPartMaterial[3] < 1.0 ? m_alphaShader : m_opaqueShader;
                shader.ActivateProgram();

                (shader as ICCEModelDisplayShader).SetShaderTopLevelColor(m_compSecondPartMaterial[0],
                                                                          m_compSecondPartMaterial[1],
                                                                          m_compSecondPartMaterial[2],
                                                                          m_compSecondPartMaterial[3]);

                // The second table is separate from the renderer's, so it is given the shared
                // object-colour uniform buffer before it draws.
                CCEUBOCollection uboCollection = ((ICoreProfileDisplayControl)m_displayControl).UBOCollection as CCEUBOCollection;
                SeconddocGLRenderTable.ObjectColorPropUBO = uboCollection.m_ObjectColorPropUBO;
                SeconddocGLRenderTable.DrawElements(ENTITYTYPE.Face, m_displayControl.ShaderList[ShaderProgramCategory.Model], DRAWCATEGORY.ShadedMode, false);
                SeconddocGLRenderTable.DrawElements(ENTITYTYPE.Edge, m_displayControl.ShaderList[ShaderProgramCategory.Model], DRAWCATEGORY.ShadedMode, false);
                (shader as ICCEModelDisplayShader).SetShaderTopLevelColor(-1, -1, -1, -1);
            }

        }

        /// <summary>
        /// Draw points in the view.
        /// </summary>
        private void DrawPoints()
        {
            // Nothing is drawn until a point VBO and a VAO exist. UpdatePointCloudColorCoreprofile
            // sets the handle to 0 when every point is hidden.
            if ((m_VboCollection == null) || (m_VaoObject.vaoHandle == 0))
            {
                return;
            }
            // A control that is not core-profile returns here without touching GL state.
            ICoreProfileDisplayControl controlCoreprofile = (Document as ModelCompareDocument).GetDisplayControl() as ICoreProfileDisplayControl;
            if (controlCoreprofile == null)
                return;

            controlCoreprofile.ShaderList[ShaderProgramCategory.Model].ActivateProgram();
            ICCEModelDisplayShader modelShader = controlCoreprofile.ShaderList[ShaderProgramCategory.Model] as ICCEModelDisplayShader;
            // Lighting is switched off so points show their category colour unshaded. It is
            // switched back on afterwards, and the point size goes back from 2 to 1.
            modelShader.ConsiderLights = 0.0f;

            GL.BindVertexArray(m_VaoObject.vaoHandle);            
            GL.PointSize(2);
            CoreProfileUtility.DrawElements(m_VaoObject);
            modelShader.ConsiderLights = 1.0f;
            GL.PointSize(1);
            GL.BindVertexArray(0);
            // Unbinds the VAO and program so that later draws start from a clean state.
            GL.UseProgram(0);
        }

        /// <summary>
        /// Create point VBO object.
        /// </summary>
        /// <param name="l_aCollectionPoints"></param>
        private void CreatePointVBO(ArrayList l_aCollectionPoints)
        {            
            // Measures every input point against the first document's bodies, stores each pair,
            // counts its category, and builds vertices only for points whose category is shown in
            // a non-transparent colour.
            List<CoreProfileUtility.VertexData> tempvertexData = new List<CoreProfileUtility.VertexData>();

            // Both lists are rebuilt from scratch, so afterwards m_aPointDataCollection holds
            // exactly the points passed in.
            m_aPointDataCollection.Clear();
            m_vertexDataList.Clear();

            DRARINIXTransBodyList bodyList = new DRARINIXTransBodyList();
            // The bodies are fetched into bodyList, which DeleteAllBodies empties at the end.
            TOPOL_t[] bodies = CADFeatureBase.GetBodiesOfFileNode(m_firstDocNode, ref bodyList);
            double l_dDistance = 0.0;
            // Green is only the starting value; SetPointColor overwrites it with the category
            // colour of each visible point.
            float[] color = new float[3] { 0.0f, 1.0f, 0.0f };
            bool isTransparentColor = false;

            int l_iPointCount = l_aCollectionPoints.Count;

             // iterate all cloud data points
            for (int i = 0; i < l_iPointCount; i++)
            {
                double[] pointData = (double[])l_aCollectionPoints[i];

                // l_dDistance receives this point's distance to the reference bodies and is reused
                // for the next point.
                PsUtility.FindDistBtwnPosToplArray(bodies, pointData, ref l_dDistance);
                UpdatePointDataCollection(pointData, l_dDistance);
                // Besides choosing the colour, this increments one of the three category counters.
                SetPointColor(l_dDistance, ref color, ref isTransparentColor);

                // Hidden points keep their pair and count but get no vertex.
                if (!isTransparentColor)
                {
                    CoreProfileUtility.VertexData newPtVertexData = new CoreProfileUtility.VertexData();
                    newPtVertexData.Position = new OpenTK.Vector3((float)pointData[0], (float)pointData[1], (float)pointData[2]);
                    newPtVertexData.Color = new OpenTK.Vector4(color[0], color[1], color[2], 1.0f);
                    newPtVertexData.bufferElementType = CoreProfileUtility.BufferDataType.POINT_DATA;
                    newPtVertexData.bIsStripResetObj = false;
                    tempvertexData.Add(newPtVertexData);

                }
                color.Initialize();
                isTransparentColor = false;
            }

            // m_vertexDataList was cleared above, so when no point is visible it stays empty.
            if (tempvertexData.Count > 0)
            {
                m_vertexDataList = tempvertexData;
            }

            // The VBO list is created on first use.
            if (m_VboCollection == null)
            {
                m_VboCollection = new List<CoreProfileUtility.VboDetails>();
            }

            // Only the first VBO is deleted before the list is cleared; CreateVBOs then fills it
            // again from m_vertexDataList.
            if (m_VboCollection.Count > 0)
            {
                CoreProfileUtility.DeleteBuffer(m_VboCollection[0]);
                m_VboCollection.Clear();
            }

            if (m_VboCollection.Count == 0)
            {
                CoreProfileUtility.CreateVBOs(ref m_vertexDataList, ref m_VboCollection);
            }

            // Frees the bodies fetched for the distance tests.
            bodyList.DeleteAllBodies();
            bodyList = null;
            if (color != null)
                color = null;
        }

        /// <summary>
        /// Update point VBO on slider change
        /// </summary>
        private void UpdatePointVBO()
        {
            // Recolours the stored pairs without measuring distances again, so tolerance, colour
            // and visibility changes stay cheap. Example: with bounds 0.000001 and 0.0001, a
            // stored distance of 0.00005 takes the within-limits colour.
            m_vertexDataList.Clear();

            float[] color = new float[3] { 0.0f, 1.0f, 0.0f }; // green
            bool isTransparentColor = false;
            List<CoreProfileUtility.VertexData> tempvertexData = new List<CoreProfileUtility.VertexData>();

            for (int count = 0; count < m_aPointDataCollection.Count; count++)
            {
                Pair p = (Pair)m_aPointDataCollection[count];
                double[] pointData = (double[])p.First;

                // Counters are incremented here as well, and the caller reads them straight
                // afterwards.
                SetPointColor((double)p.Second, ref color, ref isTransparentColor);

                if (!isTransparentColor)
                {
                    CoreProfileUtility.VertexData newPtVertexData = new CoreProfileUtility.VertexData();
                    newPtVertexData.Position = new OpenTK.Vector3((float)pointData[0], (float)pointData[1], (float)pointData[2]);
                    newPtVertexData.Color = new OpenTK.Vector4(color[0], color[1], color[2], 1.0f);
                    newPtVertexData.bufferElementType = CoreProfileUtility.BufferDataType.POINT_DATA;
                    newPtVertexData.bIsStripResetObj = false;
                    tempvertexData.Add(newPtVertexData);                    
                }
                color.Initialize();
                isTransparentColor = false;
            }

            if (m_VboCollection == null)
            {
                m_VboCollection = new List<CoreProfileUtility.VboDetails>();
            }

            // The old first VBO is released before any new upload.
            if (m_VboCollection.Count > 0)
            {
                CoreProfileUtility.DeleteBuffer(m_VboCollection[0]);
                m_VboCollection.Clear();
            }

            if (tempvertexData.Count > 0)
            {
                m_vertexDataList = tempvertexData;
            }

            // When every point is hidden no VBO is created and the list stays empty;
            // UpdatePointCloudColorCoreprofile turns that into a zero VAO handle.
            if (m_VboCollection.Count == 0 && m_vertexDataList.Count > 0)
            {
                CoreProfileUtility.CreateVBOs(ref m_vertexDataList, ref m_VboCollection);
            }

            if (color != null)
                color = null;
        }

        /// <summary>
        /// Set Core profile Opaque and Transparent shaders.
        /// </summary>
        private void setGLCoreProfile()
        {
            // The shaders are fetched again from m_displayControl before ApplyGroupColors, which
            // draws through DrawForCoreProfile.
            m_opaqueShader = m_displayControl.ShaderList[ShaderProgramCategory.Model];
            m_alphaShader = m_displayControl.ShaderList[ShaderProgramCategory.ModelAlpha];
            ApplyGroupColors(m_color1, m_color2, m_alpha1, m_alpha2);
        }

        /// <summary>
        /// Update points vbo and color for the first document
        /// </summary>
        /// <param name="displayControl"></param>
        private void UpdatePointCloudColorCoreprofile(ICoreProfileDisplayControl displayControl)
        {
            // There is nothing to recolour before any point has been measured.
            if (m_aPointDataCollection.Count <= 0)
            {
                return;
            }

            // The control is kept from the first call if one is already set.
            if (m_displayControl == null)
            {
                m_displayControl = displayControl as CompareDisplayControlGL4;
            }

            // Rebuilds the vertices from the stored distances with the current bounds, colours and
            // visibility flags.
            UpdatePointVBO();
            if (m_VboCollection.Count > 0)
            {
                // A new VAO is made over the new buffer.
                m_VaoObject = CoreProfileUtility.CreateVAO(m_VboCollection[0]);
            }
            else
            {
                // No visible points: DrawPoints will skip drawing.
                m_VaoObject.vaoHandle = 0;
            }

            // The reference part takes the cloud-density picker colour, and the second colour is
            // set to fixed green.
            m_color1 = ClouddensityColorPicker.Color;
            m_color2 = Color.FromArgb(0, 255, 0);

            // Writes percentages from the counters that UpdatePointVBO just filled, then clears
            // them.
            DisplayPercentagePtCategoryList();
            // Applies the colours and redraws the parts and the points.
            setGLCoreProfile();
        }

        /// <summary>
        /// Apply material properties and draw both documents
        /// </summary>
        /// <param name="firstPartMaterial"></param>
        /// <param name="secondPartMaterial"></param>
        private void DrawForCoreProfile(float[] firstPartMaterial, float[] secondPartMaterial)
        {
            // Returns until ApplyGroupColors has built both materials.
            if (secondPartMaterial == null || firstPartMaterial == null)
                return;

            // The more opaque part is drawn first. Example: transparencies 0.7 and 0.4 give
            // opacities 0.3 and 0.6, so the second part is drawn first here. Depth writes stay on
            // only for a fully opaque part, are off for the other, and points are drawn last with
            // blending off and depth writes restored.
            if (secondPartMaterial[3] > firstPartMaterial[3])
            {
                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

                GL.DepthMask(false);
                if (secondPartMaterial[3] == 1.0)
                    GL.DepthMask(true);
                DisplayDocument(false);

                GL.DepthMask(false);
                DisplayDocument(true);

                GL.Disable(EnableCap.Blend);
                GL.DepthMask(true);

                DrawPoints();
            }
            else
            {
                // Equal opacities also land here, so the first part is drawn first.
                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

                GL.DepthMask(false);
                if (firstPartMaterial[3] == 1.0)
                    GL.DepthMask(true);
                DisplayDocument(true);

                GL.DepthMask(false);
                if (secondPartMaterial[3] == 1.0)
                    GL.DepthMask(true);
                DisplayDocument(false);

                GL.DepthMask(true);
                GL.Disable(EnableCap.Blend);

                DrawPoints();
            }
        }

        /// <summary>
        /// This create VAO data and VBO data needed for Part - Part comparison in core profile GL4.0 view.
        /// </summary>
        /// <param name="displayControl"></param>
        /// <param name="progress"></param>
        private void ComparePartPart_inCoreProfile(ICoreProfileDisplayControl displayControl, DRARINIXProgress progress)
        {
            // The control from the caller is used only if none is set yet.
            if (m_displayControl == null)
            {
                m_displayControl = displayControl as CompareDisplayControlGL4;
            }

            ICCEUniformIndex index = m_displayControl.UniformIndex;
            // Builds the first document's buffers in the renderer's own table as CAD data.
            m_displayControl.CreateGLOperationsObject(m_firstDocNode, CADDOCSUBTYPE.CAD);
            (((m_displayControl as OpenGlDisplayControl).CADRenderer) as ICADGL4Operations).ProcessBufferData(null, m_displayControl.UniformIndex);

            // In point mode the panel is sized for the points tab and the second document is
            // sampled; otherwise the smaller overlay tab is shown and the second document is drawn
            // as a part.
            if (l_bisPartGeomCompare)
            {
                this.Size = new Size(Dpi(268), Dpi(312));
                this.drarinixTabControl1.SelectedTab = this.drarinixTabControl1.Tabs[1];

                // In point mode an empty table is registered as the second document's table;
                // nothing is created in it here.
                SeconddocGLRenderTable = new CCEGLRenderData();
                (((m_displayControl as OpenGlDisplayControl).CADRenderer) as ICADModelCompareGL4Operations).SetModelCompareDocumentGLRenderTable(SeconddocGLRenderTable);

                SetCloudProperty();
                // Fills m_aPointDataCollection, the point VBO and the category percentages.
                GeneratePointCoreprofile(progress);

                // After sampling, the display control and shaders are re-read from the document
                // and its rendering context is made current before drawing.
                m_displayControl = (Document as ModelCompareDocument).GetDisplayControl() as CompareDisplayControlGL4;
                m_opaqueShader = m_displayControl.ShaderList[ShaderProgramCategory.Model];
                m_alphaShader = m_displayControl.ShaderList[ShaderProgramCategory.ModelAlpha];
                (m_displayControl as OpenGlDisplayControl).MakeRenderingContextCurrent();

                // The picker and m_color1 get the same medium-blue value, and the second colour is
                // green.
                ClouddensityColorPicker.Color = m_color1 = System.Drawing.Color.MediumBlue;
                m_color2 = Color.FromArgb(0,255,0);
            }
            else
            {
                this.Size = new Size(Dpi(204), Dpi(217));
                this.drarinixTabControl1.SelectedTab = this.drarinixTabControl1.Tabs[0];

                SeconddocGLRenderTable = new CCEGLRenderData();
                (((m_displayControl as OpenGlDisplayControl).CADRenderer) as ICADModelCompareGL4Operations).SetModelCompareDocumentGLRenderTable(SeconddocGLRenderTable);

                // Builds the second part's GL data into its own table.
                m_SeconDocNode.CreateGLData(progress, null, null, ref SeconddocGLRenderTable, null);
                // With no GL data for the second part the method returns before setGLCoreProfile,
                // so nothing is coloured or drawn.
                if (SeconddocGLRenderTable.nodeGLDataCollection == null || SeconddocGLRenderTable.nodeGLDataCollection.Count < 1)
                {
                    return;
                }

                // Instance buffers are set up with the uniform index taken from the display
                // control above.
                SeconddocGLRenderTable.SetUpInstanceBuffers(ref index);

                // Red and green match the defaults that SetDocumentNameToUI puts into the two
                // pickers.
                m_color1 = Color.FromArgb(255, 0, 0);
                m_color2 = Color.FromArgb(0, 255, 0);
            }
            // Applies the colours and draws.
            setGLCoreProfile();
        }


        /// <summary>
        /// This create VAO and VBO data for CCPoints Document and Hybrid Document (First Document) and CCPoints and Hybrid File for Second Document.
        /// </summary>
        /// <param name="displayControl"></param>
        /// <param name="progress"></param>
        /// <param name="FirstDocBodyNode"></param>
        private void ComparePartCloud_inCoreprofile(ICoreProfileDisplayControl displayControl, DRARINIXProgress progress,
                                                    List<EntityItemNode> FirstDocBodyNode)
        {
            // Holds each point's distance; it is overwritten for every point.
            double distance = 0.0;
            if (m_displayControl == null)
            {
                m_displayControl = displayControl as CompareDisplayControlGL4;
            }

            ICCEUniformIndex index = m_displayControl.UniformIndex;

            // The first document is built as CLOUD data on this path.
            m_displayControl.CreateGLOperationsObject(m_firstDocNode, CADDOCSUBTYPE.CLOUD);
            (((m_displayControl as OpenGlDisplayControl).CADRenderer) as ICADGL4Operations).ProcessBufferData(null, m_displayControl.UniformIndex);
            SeconddocGLRenderTable = new CCEGLRenderData();
            (((m_displayControl as OpenGlDisplayControl).CADRenderer) as ICADModelCompareGL4Operations).SetModelCompareDocumentGLRenderTable(SeconddocGLRenderTable);
            CCEGLRenderData firstDocGLRenderTable = SeconddocGLRenderTable;

            // The array is indexed like FirstDocBodyNode; a null entry leaves its slot at the
            // default value.
            TOPOL_t[] bodies = new TOPOL_t[FirstDocBodyNode.Count];
            for (int i = 0; i < FirstDocBodyNode.Count; i++)
            {
                EntityItemNode entityNode = (EntityItemNode)FirstDocBodyNode[i];
                if (entityNode != null)
                {
                    bodies[i] = (TOPOL_t)entityNode.GetOriginalBody();
                }
            }

            // Only the second document's first child is read as the point cloud; without one the
            // method returns with nothing measured.
            PointcloudItemNode l_SeconddocPointNode = m_SeconDocNode.Nodes[0] as PointcloudItemNode;
            if (l_SeconddocPointNode == null)
            {
                return;
            }
            ArrayList pointDataCollection = new ArrayList();
            uint count = 0;
            (l_SeconddocPointNode.OriginalDataObject as PointcloudItemObject).GetPointCloudCount(ref count);
            m_aPointDataCollection.Clear();
            float[] color = new float[3] { 0.0f, 1.0f, 0.0f }; // green
            bool isTransparentColor = false;
            ArrayList aCollectionPoints = new ArrayList((int)count);
            // Each cloud point is measured and coloured here; only points whose category is shown
            // go into aCollectionPoints for CreatePointVBO.
            for (int i = 0; i < count; i++)
            {
                if (progress != null)
                {
                    // Progress reports the point index against the total.
                    progress.CustomizeStatusMessage("Comparing...", i, (int)count);
                }

                double[] pointData = new double[3];
                Point_Coordinate pointCoord = new Point_Coordinate();
                (l_SeconddocPointNode.OriginalDataObject as PointcloudItemObject).GetPointCloudData(i, ref pointCoord);
                pointData[0] = pointCoord.x;
                pointData[1] = pointCoord.y;
                pointData[2] = pointCoord.z;

                EsPoint testPoint = new EsPoint();
                PsUtility.FindDistBtwnPosToplArray(bodies, pointData, ref distance);
                UpdatePointDataCollection(pointData, distance);
                SetPointColor(distance, ref color, ref isTransparentColor);


                if (!isTransparentColor)
                {
                    // The array is handed over to the list, and the local reference is dropped.
                    aCollectionPoints.Add(pointData);
                    pointData = null;
                }

                color.Initialize();
            }
            // CreatePointVBO measures and counts the kept points again, so the counts from this
            // loop are dropped first. Afterwards the percentages and m_aPointDataCollection cover
            // only the kept points.
            lower_PointsCount = 0;
            between_PointsCount = 0;
            greater_PointsCount = 0;
            // Measures again and builds the VBO for the kept points.
            CreatePointVBO(aCollectionPoints);

            // A VAO is made only when a buffer exists.
            if (m_VboCollection.Count > 0)
            {
                m_VaoObject = CoreProfileUtility.CreateVAO(m_VboCollection[0]);
            }

            if (color != null)
                color = null;
            DisplayPercentagePtCategoryList();

            // The cloud colour and fixed green are then applied by setGLCoreProfile.
            m_color1 = ClouddensityColorPicker.Color;
            m_color2 = Color.FromArgb(0, 255, 0);
            setGLCoreProfile();

        }

        /// <summary>
        /// To Create VBO points for CCpoint File and Points Compare cloud display
        /// </summary>
        /// <param name="progress"></param>
        private void GeneratePointCoreprofile(DRARINIXProgress progress)
        {
            // Core-profile counterpart of GeneratePoint: samples the second document, then
            // measures and colours the samples through CreatePointVBO.
            m_aPointDataCollection.Clear();
            // The current selection becomes the baseline that the radio-button handler compares
            // against.
            m_checkedindexvalue = drarinixCloudPointDisplayDensityRadioButton.CheckedIndex;
            DRARINIXCloudPntDensity PntDensityOpt = DRARINIXCloudPntDensity.MID;
            // Index 0, 1 or 2 maps to coarse, mid or fine; any other index keeps MID.
            GetPntDensityOpt(m_checkedindexvalue, ref PntDensityOpt);

            ArrayList aCollectionPoints = new ArrayList();

            // Tessellated or point files are read vertex by vertex, so density does not apply: the
            // panel is shrunk and the density section collapsed and disabled. B-rep bodies are
            // sampled at the chosen density instead.
            if (IsTesselationFileNode(m_SeconDocNode) == true)
            {
                this.Size = new Size(Dpi(268), Dpi(245));
                splitContainer1.Panel1Collapsed = true;
                drarinixGroupBox7.Enabled = false;
                GetTesselatedVertices(m_SeconDocNode, progress, ref aCollectionPoints);
            }
            else
            {
                DRARINIXTransBodyList bodyList = new DRARINIXTransBodyList();
                PsUtility.GetTopologyTessiliatedPoints(CADFeatureBase.GetBodiesOfFileNode(m_SeconDocNode, ref bodyList), PntDensityOpt, ref aCollectionPoints, false);
                // Frees the bodies fetched for sampling.
                bodyList.DeleteAllBodies();
                bodyList = null;
            }

            // Measures every sample against the first document's bodies and builds the point
            // buffer.
            CreatePointVBO(aCollectionPoints);

            if (m_VboCollection.Count > 0)
            {
                m_VaoObject = CoreProfileUtility.CreateVAO(m_VboCollection[0]);
            }

            // Writes the percentages and total count, then clears the counters.
            DisplayPercentagePtCategoryList();
        }

        /// <summary>
        /// InitializeUI
        /// </summary>
        private void InitializeUI()
        {
            // The panel has no OK or Cancel; changes take effect at once.
            Ok.Visible = false;
            Cancel.Visible = false;
            this.Cursor = Cursors.Default; 
        }

        /// <summary>
        /// Resizing of different tabs after Drag and drop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drarinixTabControl1_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
        {
            // Sizes the tab control to the background panel of the tab that is now active.
            switch (e.Tab.Key)
            {
                case "GeomwithGeom":
                    drarinixTabControl1.Size = new Size(drarinixGeomwithGeomBGPanel.Width, drarinixGeomwithGeomBGPanel.Height);
                    break;
                case "GeomwithPoints":
                    // For CC_CC and CP_PC the height drops by SplitterDistance, the height of the
                    // density section that those compares can collapse.
                    if (m_CompareType == COMPAREFILETYPE.CC_CC || m_CompareType == COMPAREFILETYPE.CP_PC)
                    {
                        drarinixTabControl1.Size = new Size(drarinixPartsCompareBGPanel.Width, drarinixPartsCompareBGPanel.Height - splitContainer1.SplitterDistance);
                    }
                    else
                    {
                        drarinixTabControl1.Size = new Size(drarinixPartsCompareBGPanel.Width, drarinixPartsCompareBGPanel.Height);
                    }
                    break;
                default:
                    break;
            }
        }

        //Mouse Events
        private void drarinixPartsCompareHeader_MouseDown(object sender, MouseEventArgs e)
        {
            // Dragging by the header is passed to the dialog's own drag handlers; MouseUp and
            // MouseMove below do the same.
            myDialog_MouseDown(sender, e);
        }

        private void drarinixPartsCompareHeader_MouseUp(object sender, MouseEventArgs e)
        {
            myDialog_MouseUp(sender, e);
        }

        private void drarinixPartsCompareHeader_MouseMove(object sender, MouseEventArgs e)
        {
            myDialog_MouseMove(sender, e);
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public void Initialize()
        {
            // The names and tooltips are set first, then the panel is parented to the display
            // control, and then the compare runs.
            SetDocumentNameToUI();
            Parent = (System.Windows.Forms.Control)(Document as ModelCompareDocument).GetDisplayControl();
            DoCompare(m_CompareType);
        }

        /// <summary>
        /// Calls the compare display list.
        /// </summary>
		public void ReDraw()
		{
            // Draw path without core profile: calls the list that ApplyCompMaterials compiled.
            DRARINIX.OpenGL.gl.CallList(m_RedrawList);
		}

        /// <summary>
        /// This will be used to avoid draggable floating feature UI because of performance issue in core profile.
        /// </summary>
        public bool IsDocumentInCoreProfileMode()
        {
            // Returns true regardless of state.
            return true;
        }

        #region Private Methods
        /// <summary>
        /// Delete Node and its data
        /// </summary>
        private void DeleteTreeData(DRARINIXTreeNode node)
        {
            // Recurses into file roots and folders before deleting the node's own data, so
            // children are deleted first.
            if (node.GetNodeType() == UnifiedInterop.NODETYPE.GLOBAL_OR_FILEROOT ||
                node.GetNodeType() == UnifiedInterop.NODETYPE.FOLDER)
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    DeleteTreeData(node.Nodes[i] as DRARINIXTreeNode);
                }
            }

            ITreeNodeInterface treenode = node as ITreeNodeInterface;
            if (treenode != null)
            {
                treenode.DeleteNodeData();
            }
        }
        #endregion

		/// <summary>
		/// End
		/// </summary>
		public void End()
		{
            // Deletes the redraw list and the four document lists.
            DisplayUtility.GlUtility.DelGLListAndId(m_RedrawList, 1);
            DisplayUtility.GlUtility.DelGLListAndId(m_firstDocEdgeGLID, 1);
            DisplayUtility.GlUtility.DelGLListAndId(m_firstDocFaceGLID, 1);
            DisplayUtility.GlUtility.DelGLListAndId(m_secondDocEdgeGLID, 1);
            DisplayUtility.GlUtility.DelGLListAndId(m_secondDocFaceGLID, 1);
            // The part lists compiled by CreateTesselationDocGlList are deleted separately,
            // because the document lists only call them.
            foreach (List<uint> parts in m_meshPartLists.Values)
                foreach (uint partGlid in parts)
                    DisplayUtility.GlUtility.DelGLListAndId(partGlid, 1);
            m_meshPartLists.Clear();
            // The control's rendering context is made current before the copied tree data and
            // exchanges are cleared.
            if (m_displayControl != null)
            {
                m_displayControl.MakeRenderingContextCurrent();
            }
            if (m_firstDocNode != null)
            {
                DeleteTreeData(m_firstDocNode);
            }
            m_firstDocNode = null;
            if (m_SeconDocNode != null)
            {
                DeleteTreeData(m_SeconDocNode);
            }
            m_SeconDocNode = null;
            if (CompareFirstDocExchange != null)
            {
                CompareFirstDocExchange.ClearData();
            }
            if (CompareSecondDocExchange != null)
            {
                CompareSecondDocExchange.ClearData();
            }

            // Unhooks the edit handlers so a later edit does not recompute after the data is gone.
            l_textBox.AfterExitEditMode-=new EventHandler(l_textBox_AfterExitEditMode);
            g_textBox.AfterExitEditMode -= new EventHandler(g_textBox_AfterExitEditMode);
            colorDlg = null;
		}


		/// <summary>
		/// Return feature name
		/// </summary>
		/// <returns></returns>
		public string GetFeatureName()
		{
			// Fixed feature name.
			return ("DRARINIXPartsCompare");
		}


		/// <summary>
		/// Return feature type
		/// </summary>
		/// <returns></returns>
		public string GetFeatureType()
		{
			// No feature type is reported.
			return (null);
		}


        /// <summary>
        /// This method has to be overridden in the derived class to do any action on the clicking of OK.
        /// </summary>
        public void OkButtonClicked()
        {
            return;
        }


        /// <summary>
        /// This method has to be overridden in the derived class to do any action on the clicking of Cancel.
        /// </summary>
        public void CancelButtonClicked()
        {
            return;
        }

        /// <summary>
        /// This method has to be overridden in the derived class to do any action on the clicking of Help.
        /// </summary>
        public void HelpButtonClicked()
        {
            return;
        }


        /// <summary>
        /// This method has to be overridden in the derived class to validate the input on clicking the OK button.
        /// </summary>
        /// <returns></returns>
        public int ValidateInput()
        {
            // Returns -1 regardless of input.
            return -1; 
        }

        /// <summary>
        /// This method is overridden because IsSupportedInCoreProfileMode should get called on invalidate 
        /// when in profile and invoke OnCoreRedraw accordingly.
        /// </summary>
        /// <returns></returns>
        public bool IsSupportedInCoreProfileMode()
        {
            // Returns true regardless of state.
            return true;
        }

        /// <summary>
        /// HasUI
        /// </summary>
        /// <returns></returns>
        public bool HasUI()
        {
            return (true);
        }


		/* Private Methods */

		private void DoCompare(COMPAREFILETYPE ComPareOpt)
		{
			// Shows a progress window, runs the compare chosen by ComPareOpt, then fits the view
			// to both documents.
			DRARINIXProgress progress = null;
            progress = new DRARINIXProgress();
            progress.Show();
            try
            {
			    switch (ComPareOpt)
			    {
                    //This is called when comparing parts cloud and point docs.
				    case COMPAREFILETYPE.CC_CC:
                        {
                            // The density section is collapsed and the points tab selected before
                            // the cloud compare.
                            this.splitContainer1.Panel1Collapsed = true;
                            this.drarinixTabControl1.SelectedTab = this.drarinixTabControl1.Tabs[1];                       
                            // Measures the cloud points of the second document against the first
                            // document's bodies.
                            ComparePartCloudFile(progress);
                        }
					    break;
				    case COMPAREFILETYPE.PART_PART:
					    // Overlay or point compare of two parts, depending on
					    // l_bisPartGeomCompare.
					    ComparePartPartFile(progress);
					    break;

                    case COMPAREFILETYPE.CP_PC:
                        {
                            // If the first node holds tessellation or point data, the nodes are
                            // swapped so the B-rep document is the reference and the tessellated
                            // one is sampled; the density box title follows the new first node.
                            if (this.IsTesselationFileNode(m_firstDocNode) == true)
                            {
                                FileItemNode tempFileNode = null;
                                tempFileNode = m_firstDocNode;
                                m_firstDocNode = m_SeconDocNode;
                                m_SeconDocNode = tempFileNode;
                                tempFileNode = null;
                                this.drarinixCloudDensityGroupBox.Text = ((ModelCompareDocument)Document).GetDocumentName(m_firstDocNode);
                            }
                            ComparePartPartFile(progress);
                        }
					    break;
                    case COMPAREFILETYPE.REVERSE_CC_CC:
                        {
                            // Reverse mode is a plain overlay of the two documents.
                            l_bisPartGeomCompare = false;
                            ComparePartPartFile(progress);
                        }
                        break;
				    default:
					    break;
			    }

			    // The union of both bounding boxes goes on a hidden display node, so fitting the
			    // view shows both documents.
			    Box3D firstDocBoundingBox = m_firstDocNode.GetNodeBoundingBox();
			    Box3D seconDocBoundingBox = m_SeconDocNode.GetNodeBoundingBox();
			    Box3D bothDocBoundingBox = Box3D.Add(firstDocBoundingBox, seconDocBoundingBox);
			    /* Create a display item node for both file nodes and set the bounding
				    box as sum of both nodes' bounding box. */
			    ESFeatureDisplayNode displayNode = new ESFeatureDisplayNode();
			    displayNode.SetNodeBoundingBox(bothDocBoundingBox);
			    SetCompareBoundingBox(displayNode);
                displayNode.SetFeature(this);
            }
            catch (Exception ex)
            {
                // Any exception ends the compare with a warning; the progress window is still
                // closed below.
                GeneralUI.ActivateWarningMsgWnd((Document as DocumentBase).MdiParent, "Parts Compare", "Compare failed", ex.Message);
            }
            // The progress window is completed whether or not the compare threw.
            if (progress!=null)
            {
                progress.CustomizeStatusMessage("Processing completed", 1, 1);
                progress.ProcessCompleted();
                progress = null;
            }
		}

		/// <summary>
		/// Compares a CAD document with a point cloud in the second document, on whichever GL path
		/// the control supports.
		/// </summary>
		void ComparePartCloudFile(DRARINIXProgress progress)
		{
			// Does nothing if either copy is missing.
			if ((m_firstDocNode != null) && (m_SeconDocNode != null))
			{
                SetCloudProperty();
				// Four ids are reserved; the second face id is never compiled here, so the IsList
				// checks in ApplyCompMaterials skip it.
				uint firstdocFaceGLID = (uint)UniqueIDGenerator.GetUniqueTag(); ;
				uint seconddocFaceGLID = (uint)UniqueIDGenerator.GetUniqueTag(); ;
				uint firstdocEdgeGLID = (uint)UniqueIDGenerator.GetUniqueTag(); ;
				uint seconddocEdgeGLID = (uint)UniqueIDGenerator.GetUniqueTag(); ;
                double l_dDistance = 0.0;
                // Also shows the current bounds in the file's unit.
                SetCompareDocUnit(m_firstDocNode.GetFileUnit());
                ArrayList collectionpoints = new ArrayList();
                List<EntityItemNode> EntyItemColection = GetBodies(m_firstDocNode);
                // Bodies are tessellated before CreateCadDocGlList compiles their faces and edges;
                // those lists are compiled before the path is chosen.
                DRARINIXNodeGLTools.TessellateDocument(EntyItemColection, progress);
               
                collectionpoints.Clear();
                this.CreateCadDocGlList(firstdocFaceGLID, firstdocEdgeGLID, EntyItemColection);
                // The cloud list reuses the second document's edge id.
                m_CloudGlId = seconddocEdgeGLID;
                ICoreProfileDisplayControl displayControl = (Document as ModelCompareDocument).GetDisplayControl() as ICoreProfileDisplayControl;
                if (displayControl != null)
                {
                    // The core-profile path builds its own buffers.
                    ComparePartCloud_inCoreprofile(displayControl, progress, EntyItemColection);
                }
                else
                {
                    // All point vertices are compiled into one list. The early return below ends
                    // the list first, so no list is left open.
                    DRARINIX.OpenGL.gl.NewList(m_CloudGlId, gl.COMPILE);
                    // The bodies array is indexed like the entity list; a null entry leaves its
                    // slot at the default value.
                    TOPOL_t[] bodies = new TOPOL_t[EntyItemColection.Count];
                    for (int i = 0; i < EntyItemColection.Count; i++)
                    {
                        EntityItemNode entityNode = (EntityItemNode)EntyItemColection[i];
                        if (entityNode != null)
                        {
                            bodies[i] = (TOPOL_t)entityNode.GetOriginalBody();
                        }
                    }

                    PointcloudItemNode l_SeconddocPointNode = m_SeconDocNode.Nodes[0] as PointcloudItemNode;
                    if (l_SeconddocPointNode == null)
                    {
                        DRARINIX.OpenGL.gl.EndList();
                        return;
                    }
                    ArrayList pointDataCollection = new ArrayList();
                    uint count = 0;
                    (l_SeconddocPointNode.OriginalDataObject as PointcloudItemObject).GetPointCloudCount(ref count);
                    m_aPointDataCollection.Clear();
                    float[] color = new float[3] { 0.0f, 1.0f, 0.0f }; // green
                    bool isTransparentColor = false;
                    // Each point is measured, stored and counted; only visible points are compiled
                    // as coloured vertices.
                    for (int i = 0; i < count; i++)
                    {
                        if (progress != null)
                        {
                            progress.CustomizeStatusMessage("Comparing...", i, (int)count);
                        }
                        double[] pointData = new double[3];
                        Point_Coordinate pointCoord = new Point_Coordinate();
                        (l_SeconddocPointNode.OriginalDataObject as PointcloudItemObject).GetPointCloudData(i, ref pointCoord);
                        pointData[0] = pointCoord.x;
                        pointData[1] = pointCoord.y;
                        pointData[2] = pointCoord.z;
                        EsPoint testPoint = new EsPoint();
                        PsUtility.FindDistBtwnPosToplArray(bodies, pointData, ref l_dDistance);
                        UpdatePointDataCollection(pointData, l_dDistance);
                        SetPointColor(l_dDistance, ref color, ref isTransparentColor);
                        if (!isTransparentColor)
                        {
                            DisplayUtility.GlUtility.DisplayVertex(pointData, color);
                            pointData = null;
                        }
                        color.Initialize();
                        isTransparentColor = false;
                    }
                    if (color != null)
                        color = null;
                    DRARINIX.OpenGL.gl.EndList();
                    // Reads and clears the counters filled in the loop.
                    DisplayPercentagePtCategoryList();
                    ultraPar1ColorPicker.Color = m_color1 = System.Drawing.Color.MediumBlue;
                    m_color2 = Color.FromArgb(0, 255, 0);
                    // Stores the ids and compiles m_RedrawList through ApplyGroupColors.
                    SetGLList(firstdocFaceGLID, firstdocEdgeGLID, seconddocFaceGLID, seconddocEdgeGLID);
                }
			}
		}

		void ComparePartPartFile(DRARINIXProgress progress)
		{
			if ((m_firstDocNode != null) && (m_SeconDocNode != null))
			{
                // Shows the bounds in the first document's unit before either path runs.
                SetCompareDocUnit(m_firstDocNode.GetFileUnit());
				uint firstdocFaceGLID, firstdocEdgeGLID, seconddocFaceGLID, seconddocEdgeGLID;
                ICoreProfileDisplayControl displayControl = (this.Document as ModelCompareDocument).GetDisplayControl() as ICoreProfileDisplayControl;
                // The core-profile control takes its own path, and no display-list ids are
                // reserved.
                if (displayControl != null)
                {
                    ComparePartPart_inCoreProfile(displayControl, progress);
                    return;
                }
				// Four fresh ids for the first and second documents' face and edge lists.
				firstdocFaceGLID = (uint)UniqueIDGenerator.GetUniqueTag();  
				seconddocFaceGLID = (uint)UniqueIDGenerator.GetUniqueTag(); 
				firstdocEdgeGLID = (uint)UniqueIDGenerator.GetUniqueTag(); 
				seconddocEdgeGLID = (uint)UniqueIDGenerator.GetUniqueTag();

                // B-rep parts are tessellated and compiled body by body; tessellated files are
                // compiled part by part into the same two ids.
                if (!IsTesselationFileNode(m_firstDocNode))
                {
                    List<EntityItemNode> EntyItemColection = GetBodies(m_firstDocNode);
                    DRARINIXNodeGLTools.TessellateDocument(EntyItemColection, progress);
                    this.CreateCadDocGlList(firstdocFaceGLID, firstdocEdgeGLID, EntyItemColection);
                    EntyItemColection.Clear();
                }
                else
                {
                    this.CreateTesselationDocGlList(firstdocFaceGLID, firstdocEdgeGLID, m_firstDocNode, progress);
                }

				// Point mode: the second document is sampled into m_CloudGlId, which is the second
				// edge id, instead of being compiled as a part.
				if (l_bisPartGeomCompare)
				{
                    this.Size = new Size(Dpi(268), Dpi(312));
                    this.drarinixTabControl1.SelectedTab = this.drarinixTabControl1.Tabs[1];

					m_CloudGlId = seconddocEdgeGLID; 
                    SetCloudProperty();
					GeneratePoint(progress);

					// The picker and m_color1 take the same medium-blue value.
					ClouddensityColorPicker.Color = m_color1 = Color.MediumBlue;
					m_color2 = Color.FromArgb(0, 255, 0);
				}
				else
				{
                    this.Size = new Size(Dpi(204), Dpi(217));
                    this.drarinixTabControl1.SelectedTab = this.drarinixTabControl1.Tabs[0];
		
                    // Overlay mode compiles the second document the same way as the first.
                    if (!IsTesselationFileNode(m_SeconDocNode))
                    {
                        List<EntityItemNode> EntyItemColection = GetBodies(m_SeconDocNode);
                        DRARINIXNodeGLTools.TessellateDocument(EntyItemColection, progress);
                        this.CreateCadDocGlList(seconddocFaceGLID, seconddocEdgeGLID, EntyItemColection);
                        EntyItemColection.Clear();
                    }
                    else
                    {
                        this.CreateTesselationDocGlList(seconddocFaceGLID, seconddocEdgeGLID, this.m_SeconDocNode, progress);
                    }
					// Red and green match the defaults set into the pickers by
					// SetDocumentNameToUI.
					m_color1 = Color.FromArgb(255, 0, 0);					
					m_color2 = Color.FromArgb(0, 255, 0);
				}
				// Stores the four ids and builds the redraw list with the colours chosen above.
				SetGLList(firstdocFaceGLID, firstdocEdgeGLID, seconddocFaceGLID, seconddocEdgeGLID); 
			}
		}

        /// <summary>
        /// To Create gl points for CCpoint File and Points Compare cloud display
        /// </summary>
        /// <param name="progress"></param>
		private void GeneratePoint(DRARINIXProgress progress)
		{
			// Samples the second document, measures each sample against the first document's
			// bodies and compiles the visible ones into m_CloudGlId.
			DRARINIXTransBodyList l_pTransBodyList = null;
			TOPOL_t[] bodies = null;
			double l_dDistance = 0.0;
			m_aPointDataCollection.Clear();
			// The current selection becomes the baseline for enabling Recompute.
			m_checkedindexvalue = this.drarinixCloudPointDisplayDensityRadioButton.CheckedIndex;
			DRARINIXCloudPntDensity PntDensityOpt = DRARINIXCloudPntDensity.MID;
			GetPntDensityOpt(m_checkedindexvalue, ref PntDensityOpt);
			ArrayList aCollectionPoints = new ArrayList();
			// Tessellated or point files give their own vertices, so the density section is
			// collapsed and disabled; B-rep bodies are sampled at the chosen density.
			if (IsTesselationFileNode(m_SeconDocNode) == true)
			{
                this.Size = new Size(Dpi(268), Dpi(245));
                this.splitContainer1.Panel1Collapsed = true;              
                this.drarinixGroupBox7.Enabled = false;
				GetTesselatedVertices(m_SeconDocNode,progress,ref aCollectionPoints);
			}
			else
			{
				l_pTransBodyList = new DRARINIXTransBodyList();
				PsUtility.GetTopologyTessiliatedPoints(CADFeatureBase.GetBodiesOfFileNode(m_SeconDocNode,ref l_pTransBodyList), PntDensityOpt, ref aCollectionPoints,false);
				l_pTransBodyList.DeleteAllBodies();
				l_pTransBodyList = null;
			}
			// The reference bodies come from the first node and are deleted at the end.
			l_pTransBodyList = new DRARINIXTransBodyList();
            bodies = CADFeatureBase.GetBodiesOfFileNode(m_firstDocNode, ref l_pTransBodyList); 
			// The old cloud list is deleted before it is recompiled under the same id.
			gl.DeleteLists(m_CloudGlId, 1);
			gl.NewList(m_CloudGlId, gl.COMPILE);
			float[] color = new float[3] { 0.0f, 1.0f, 0.0f }; // green
			bool isTransparentColor = false; 

			// Each sample is measured, stored and counted; only visible samples become vertices.
			for (int count = aCollectionPoints.Count, i = 0; i < count; i++)
			{
				double[] pointData = (double[])aCollectionPoints[i];
				if (progress!=null)
				{
					progress.CustomizeStatusMessage("Comparing...", i, count);
				}
				PsUtility.FindDistBtwnPosToplArray(bodies, pointData, ref l_dDistance);
				UpdatePointDataCollection(pointData, l_dDistance);
				SetPointColor(l_dDistance, ref color, ref isTransparentColor);
				if (!isTransparentColor)
				{
					DisplayUtility.GlUtility.DisplayVertex(pointData, color);
				}
				color.Initialize();
				isTransparentColor = false;
			}
			if (color != null)
				color = null;
			gl.EndList();
			// Writes the percentages from this pass and clears the counters.
			DisplayPercentagePtCategoryList();
			l_pTransBodyList.DeleteAllBodies();
			l_pTransBodyList = null;
		}

        /// <summary>
        /// Get tessilated Vertices of Cloud and CC from file node
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="progress"></param>
        /// <param name="l_aCollectionPoints"></param>
		void GetTesselatedVertices(DRARINIXTreeNode treeNode, DRARINIXProgress progress, ref ArrayList l_aCollectionPoints)
		{

			// Walks the tree, appending the vertices of each tessellation, geometry or point-cloud
			// node and recursing through folders, assemblies and hybrids; other node types are
			// skipped. The progress text always names the second document.
			for (int count = treeNode.Nodes.Count, i = 0; i < count; i++)
			{
				if (progress!=null)
				{
					progress.CustomizeStatusMessage("Loading points of " + m_SeconDocNode.Text, i, count);
				}
				DRARINIXTreeNode drarinixTreeNode = treeNode.Nodes[i] as DRARINIXTreeNode;
				UnifiedInterop.NODETYPE type = drarinixTreeNode.GetNodeType();
				switch (type)
				{
					case UnifiedInterop.NODETYPE.TESSELLATION_FILE:
					case UnifiedInterop.NODETYPE.GEOMETRY_FILE:
                    case UnifiedInterop.NODETYPE.POINTCLOUD_FILE:
                        // Nodes of those types that are not a TesselationItemNode are skipped.
                        TesselationItemNode tesselationItemNode = drarinixTreeNode as TesselationItemNode;
                        if (tesselationItemNode == null)
                        {
                            continue;
                        }
						tesselationItemNode.GetTesselatedVertices(ref l_aCollectionPoints);
						continue;
					case UnifiedInterop.NODETYPE.FOLDER:
					case UnifiedInterop.NODETYPE.ASSEMBLY:
					case UnifiedInterop.NODETYPE.HYBRID:
					case UnifiedInterop.NODETYPE.MULTI_HYBRID:
						GetTesselatedVertices(drarinixTreeNode, progress,ref l_aCollectionPoints);
						continue;
                    default:
                        continue;
				}
			}
		}

        /// <summary>
        /// To Update PointData Collection
        /// </summary>
        /// <param name="pointData"></param>
        /// <param name="l_dDistance"></param>
		private void UpdatePointDataCollection(double[] pointData, double l_dDistance)
		{
			// Stores the position array itself with its distance, so later recolouring and export
			// need no new distance test.
			Pair pair = new Pair();
			pair.First = pointData;
			pair.Second = l_dDistance;
			m_aPointDataCollection.Add(pair);
		}

        /// <summary>
        /// To Draw Display List for CAD type Node
        /// </summary>
        /// <param name="DocFaceglid"></param>
        /// <param name="DocEdgeglid"></param>
        /// <param name="EntyItemColection"></param>
		void CreateCadDocGlList(uint DocFaceglid , uint DocEdgeglid , List<EntityItemNode> EntyItemColection)
		{
            // Faces and edges go into separate lists so that ApplyCompMaterials can call both
            // under one material.
            gl.NewList(DocFaceglid, gl.COMPILE);
            foreach (EntityItemNode entyNode in EntyItemColection)
            {
                entyNode.ReDrawBodyFaces();
            }
            gl.EndList();
            gl.NewList(DocEdgeglid, gl.COMPILE);
            foreach (EntityItemNode entyNode in EntyItemColection)
            {
                entyNode.ReDrawBodyEdges();
            }
            gl.EndList();
		}

        /// <summary>
        /// To Draw DisplayList for CC and CP type nodes
        /// </summary>
        /// <param name="DocFaceglid"></param>
        /// <param name="DocEdgeglid"></param>
        /// <param name="FileRootNode"></param>
		void CreateTesselationDocGlList(uint DocFaceglid, uint DocEdgeglid, DRARINIXTreeNode FileRootNode, DRARINIXProgress progress)
		{
			// Compiles every tessellation, geometry or point-cloud node below FileRootNode into
			// part lists that the two document ids call, recursing through grouping nodes.
			for (int count = FileRootNode.Nodes.Count, i = 0; i < count; i++)
			{
				DRARINIXTreeNode drarinixTreeNode = FileRootNode.Nodes[i] as DRARINIXTreeNode;
                switch (drarinixTreeNode.GetNodeType())
				{
					case UnifiedInterop.NODETYPE.GLOBAL_OR_FILEROOT:
					case UnifiedInterop.NODETYPE.FOLDER:
					case UnifiedInterop.NODETYPE.ASSEMBLY:
					case UnifiedInterop.NODETYPE.HYBRID:
					case UnifiedInterop.NODETYPE.MULTI_HYBRID:
						CreateTesselationDocGlList(DocFaceglid, DocEdgeglid, drarinixTreeNode, progress);
						break;
					case UnifiedInterop.NODETYPE.TESSELLATION_FILE:
					case UnifiedInterop.NODETYPE.GEOMETRY_FILE:
                    case UnifiedInterop.NODETYPE.POINTCLOUD_FILE:
						// The node is re-read as a tessellation node; a node of another class
						// draws nothing.
						TesselationItemNode pTessNode = FileRootNode.Nodes[i] as TesselationItemNode;
						if (progress!=null)
						{
							// The progress label takes its name from the parent's type: the file
							// object name for a file root, the node name for grouping nodes, and
							// empty otherwise.
							UnifiedInterop.NODETYPE type = FileRootNode.GetNodeType();
							string partName = string.Empty;
							switch (type)
							{
                                case UnifiedInterop.NODETYPE.GLOBAL_OR_FILEROOT:
									partName = ((FileItemObject)FileRootNode.OriginalDataObject).OBJECTNAME;
									break;
								case UnifiedInterop.NODETYPE.FOLDER:
								case UnifiedInterop.NODETYPE.ASSEMBLY:
								case UnifiedInterop.NODETYPE.HYBRID:
								case UnifiedInterop.NODETYPE.MULTI_HYBRID:
									partName = ((DRARINIXItemObjects)(FolderItemObject)FileRootNode.OriginalDataObject).NODENAME;
									break;
							}
                            progress.CustomizeStatusMessage("Loading part " + partName, i, (FileRootNode.Nodes.Count));
						}
						// Each part gets its own face and edge lists, which are then appended to
						// the document lists.
						if (pTessNode != null)
						{
							// Compiled under ids of its own, which the ids passed in call.
							uint partFaceGlid = (uint)UniqueIDGenerator.GetUniqueTag();
							gl.NewList(partFaceGlid, gl.COMPILE);
							pTessNode.RenderAllTesselationFace(0, null);
							gl.EndList();
							// DocFaceglid is recompiled to call every part face list added so far.
							AppendToGlList(DocFaceglid, partFaceGlid);
							uint partEdgeGlid = (uint)UniqueIDGenerator.GetUniqueTag();
							gl.NewList(partEdgeGlid, gl.COMPILE);
							pTessNode.RenderAllTesselationEdge(0);
							gl.EndList();
							AppendToGlList(DocEdgeglid, partEdgeGlid);
						}
						break;
                    default:
                        continue;
				}
			}
		}

        /// <summary>
        /// Recompiles glid so that it calls every part list added to it so far.
        /// </summary>
        private void AppendToGlList(uint glid, uint partGlid)
        {
            // Records partGlid under glid, so that End can delete it and glid can be recompiled.
            List<uint> parts;
            if (!m_meshPartLists.TryGetValue(glid, out parts))
            {
                parts = new List<uint>();
                m_meshPartLists[glid] = parts;
            }
            parts.Add(partGlid);
            // Recompiling replaces the old contents of glid, so the whole part list is called
            // again each time. Example: after parts A and B are appended to face list F, F calls A
            // and then B.
            gl.NewList(glid, gl.COMPILE);
            foreach (uint part in parts)
                gl.CallList(part);
            gl.EndList();
        }

        /// <summary>
        /// To Check weather the node is Tessilation node
        /// </summary>
        /// <param name="treeNode_in"></param>
        /// <returns></returns>
		bool IsTesselationFileNode(DRARINIXTreeNode treeNode_in)
		{
			// True as soon as any node below treeNode_in, found through grouping nodes, is a
			// tessellation, geometry or point-cloud file; otherwise false.
			bool status = false;

			for (int count = treeNode_in.Nodes.Count, i = 0; i < count; i++)
			{
				DRARINIXTreeNode drarinixTreeNode = treeNode_in.Nodes[i] as DRARINIXTreeNode;
				switch (drarinixTreeNode.GetNodeType())
				{
					case UnifiedInterop.NODETYPE.TESSELLATION_FILE:
					case UnifiedInterop.NODETYPE.GEOMETRY_FILE:
                    case UnifiedInterop.NODETYPE.POINTCLOUD_FILE:
						status = true;
						break;
					case UnifiedInterop.NODETYPE.FOLDER:
					case UnifiedInterop.NODETYPE.ASSEMBLY:
					case UnifiedInterop.NODETYPE.HYBRID:
					case UnifiedInterop.NODETYPE.MULTI_HYBRID:
						status = IsTesselationFileNode(drarinixTreeNode);
						break;
					default:
						break;
				}
				// Stops at the first match instead of checking later siblings.
				if (status == true)
				{
					return true;
				}
			}
			return status;
		}

        /// <summary>
        /// To Set DisplayList ID which is needed in rendering loop
        /// </summary>
        /// <param name="firstdocFaceGLID"></param>
        /// <param name="firstdocEdgeGLID"></param>
        /// <param name="seconddocFaceGLID"></param>
        /// <param name="seconddocEdgeGLID"></param>
		private void SetGLList(uint firstdocFaceGLID, uint firstdocEdgeGLID, uint seconddocFaceGLID, uint seconddocEdgeGLID)
		{
			// Stores the ids that the redraw list and End use.
			m_firstDocFaceGLID = firstdocFaceGLID;
			m_firstDocEdgeGLID = firstdocEdgeGLID;
			m_secondDocFaceGLID = seconddocFaceGLID;
			m_secondDocEdgeGLID = seconddocEdgeGLID;
            // The materials are cleared and then rebuilt by ApplyGroupColors, which recompiles the
            // redraw list with the new ids.
            m_compSecondPartMaterial = null;
            m_compFirstPartMaterial = null;
            ApplyGroupColors(m_color1,m_color2,m_alpha1,m_alpha2);
		}
        /// <summary>
        /// To Get Bodies from given FileNode
        /// </summary>
        /// <param name="fNode">Input FileItemNode</param>
        /// <returns>List Of EntityItemNodes</returns>
        private List<EntityItemNode> GetBodies(FileItemNode fNode)
        {
            // Collects the B-rep nodes below fNode, found recursively, and keeps only those whose
            // data subtype is identity, solids or not defined.
            List<UnifiedInterop.NODETYPE> nodesToBeFound = new List<UnifiedInterop.NODETYPE>(1);

            nodesToBeFound.Add(UnifiedInterop.NODETYPE.B_REP);
            Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> entityNodeCollection = new Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>();
            fNode.GetNodesOfTypes(nodesToBeFound, true, ref entityNodeCollection);
            nodesToBeFound.Clear();
            Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>.Enumerator listEnumerator = entityNodeCollection.GetEnumerator();
            List<EntityItemNode> entityList = new List<EntityItemNode>(entityNodeCollection.Count);
            while (listEnumerator.MoveNext())
            {
                EntityItemNode entityNode = listEnumerator.Current.Key as EntityItemNode;
                // Entities of other subtypes are left out of the tessellation and distance tests.
                if (entityNode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.ES_DATASUBTYPE_IDENTITIY
                    || entityNode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids
                    || entityNode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Not_Defined)
                {
                    entityList.Add(entityNode);
                }
            }
            entityNodeCollection.Clear();
            return entityList;
        }

		/// <summary>
		/// Checks the not-acceptable bound first, then the band between, then the very-good bound.
		/// Example with bounds 0.000001 and 0.0001: a distance of 0.0001 is not acceptable, 0.00005
		/// is within limits, and 0.000001 is very good. A hidden category, or a category colour
		/// equal to Color.Transparent, marks the point transparent, but the counter still
		/// increases.
		/// </summary>
		private void SetPointColor(double l_dDistance, ref float[] color, ref bool isTransparentColor)
		{
			// Abs makes a distance of -0.0002 count the same as 0.0002.
			if (System.Math.Abs(l_dDistance - 0.0) >= m_dLowerTolerence)
			{

				if (bShowNotAcceptable == true)
				{
					color[0] = acceptableColor3.R / 255.0f;
					color[1] = acceptableColor3.G / 255.0f;
					color[2] = acceptableColor3.B / 255.0f;
					if (acceptableColor3 == Color.Transparent)
					{
						isTransparentColor = true;
					}
				}
				else
				{
					isTransparentColor = true;
				}
				// Counted whether or not the point is drawn, so percentages cover hidden points
				// too.
				greater_PointsCount++;

			}
			else if ((Math.Abs(l_dDistance - 0.0) > m_dHigherTolerence) &&
					  (Math.Abs(l_dDistance - 0.0) < m_dLowerTolerence))
			{
				if (bShowWithinLimits == true)
				{
					color[0] = acceptableColor2.R / 255.0f;
					color[1] = acceptableColor2.G / 255.0f;
					color[2] = acceptableColor2.B / 255.0f;
					if (acceptableColor2 == Color.Transparent)
					{
						isTransparentColor = true;
					}
				}
				else
				{
					isTransparentColor = true;
				}
				between_PointsCount++;
			}
			else if (Math.Abs(l_dDistance - 0.0) <= m_dHigherTolerence)
			{
				if (bShowAcceptable == true)
				{
					color[0] = acceptableColor1.R / 255.0f;
					color[1] = acceptableColor1.G / 255.0f;
					color[2] = acceptableColor1.B / 255.0f;
					if (acceptableColor1 == Color.Transparent)
					{
						isTransparentColor = true;
					}
				}
				else
				{
					isTransparentColor = true;
				}
				lower_PointsCount++;
			}
		}

		/// <summary>
		/// Sets the document name to the UI controls.
		/// </summary>
		private void SetDocumentNameToUI()
		{
			// The group boxes show the document names and the tooltips keep them in full.
			string document1Name = ((ModelCompareDocument)Document).GetDocumentName(m_firstDocNode);
			string document2Name = ((ModelCompareDocument)Document).GetDocumentName(m_SeconDocNode);
			firstGroupBoxActualText = document1Name;
			secondGroupBoxActualText = document2Name;
			drarinixPart1GroupBox.Text = document1Name;
			drarinixCloudDensityGroupBox.Text = document1Name;
			drarinixPart2GroupBox.Text = document2Name;
			// The guard stops FirstPartColorChanged and SecondPartColorChanged from applying
			// colours while the default red and green are set.
			m_initialColorChange = true;
			ultraPar1ColorPicker.Color = Color.FromArgb(255, 0, 0);
			ultraPart2ColorPicker.Color = Color.FromArgb(0, 255, 0);
			m_initialColorChange = false;
		}

        /// <summary>
        /// Items that should be changed according to our unit system (like unit dependent values, labels...) should be changed here.
        /// </summary>
        private void SetCompareDocUnit(CCEUNITS unit)
        {
            
            // The same unit name goes into the distance box title.
            m_sFileUnit = UnitConvert.GetUnitAsString(unit);
            this.drarinixCloudGroupBox.Text = "Distance (" + UnitConvert.GetUnitAsString(unit) + ")";
            // The text boxes show internal values times the file unit factor, and the edit
            // handlers divide by the same factor. g_textBox shows the not-acceptable bound and
            // l_textBox the very-good bound.
            double fact = UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit());
            g_textBox.Text = (fact * m_dLowerTolerence).ToString();
            l_textBox.Text = (fact * m_dHigherTolerence).ToString();
        }

		private void GetPntDensityOpt(int UiOptIndex, ref DRARINIXCloudPntDensity PntDensityOpt)
		{
			// Maps the radio index to a density; any index other than 0, 1 or 2 leaves the
			// caller's value as it was.
			switch (UiOptIndex)
			{
				case 0:
					PntDensityOpt = DRARINIXCloudPntDensity.COARSE;
					break;
				case 1:
					PntDensityOpt = DRARINIXCloudPntDensity.MID;
					break;
				case 2:
					PntDensityOpt = DRARINIXCloudPntDensity.FINE;
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Sets the controls to Point - File display
		/// </summary>
		private void SetCloudProperty()
		{
			// Point mode shows the distance bounds instead of the second part's colour and
			// transparency.
			drarinixPart2GroupBox.Visible = false;
			drarinixCloudGroupBox.Visible = true;
		}

        /// <summary>
        /// Set Document colors for parts compare
        /// </summary>
        /// <param name="clr1"></param>
        /// <param name="clr2"></param>
        /// <param name="alpha1"></param>
        /// <param name="alpha2"></param>
        private void ApplyGroupColors(Color clr1, Color clr2, double alpha1, double alpha2)
        {
            // Turns transparency into opacity. Example: transparencies 0.3 and 0.6 give opacities
            // 0.7 and 0.4.
            alpha1 = 1 - alpha1;
            alpha2 = 1 - alpha2;
            m_compSecondPartMaterial = null;
            m_compFirstPartMaterial = null;
            // Channels are scaled to the range 0 to 1; for example, a red channel of 255 becomes
            // 1.0.
            m_compFirstPartMaterial = new float[] { clr1.R / 255.0f, clr1.G / 255.0f, clr1.B / 255.0f, (float)alpha1 };
            m_compSecondPartMaterial = new float[] { clr2.R / 255.0f, clr2.G / 255.0f, clr2.B / 255.0f, (float)alpha2 };

            // Check if we are in Core profile mode or not. 
            if (((Document as ModelCompareDocument).GetDisplayControl() as ICoreProfileDisplayControl) == null)
                ApplyCompMaterials(m_compFirstPartMaterial, m_compSecondPartMaterial);
            else
            {
                // The core-profile path draws at once; the other path compiles m_RedrawList.
                ApplyCompMaterialsCoreProfile(m_compFirstPartMaterial, m_compSecondPartMaterial);
            }
        }

		/// <summary>
		/// Applies GL material properties to the displayed Part-Part parts.
		/// </summary>
		/// <param name="firstPartMaterial"></param>
		/// <param name="secondPartMaterial"></param>
		private void ApplyCompMaterials(float[] firstPartMaterial, float[] secondPartMaterial)
		{
			// Returns until both materials exist.
			if (secondPartMaterial == null || firstPartMaterial == null)
				return;
			// The redraw list is deleted and recompiled under the same id on every colour change.
			DRARINIX.OpenGL.gl.DeleteLists(m_RedrawList, 1);
			// The more opaque part is drawn first, as in DrawForCoreProfile. The IsList checks
			// skip ids that were never compiled, such as the second face id in point mode.
			if (secondPartMaterial[3] > firstPartMaterial[3])
			{
				DRARINIX.OpenGL.gl.NewList(m_RedrawList, gl.COMPILE);
				DRARINIX.OpenGL.gl.Enable(DRARINIX.OpenGL.gl.BLEND);
				DRARINIX.OpenGL.gl.BlendFunc(DRARINIX.OpenGL.gl.SRC_ALPHA, DRARINIX.OpenGL.gl.ONE_MINUS_SRC_ALPHA);
				DRARINIX.OpenGL.gl.DepthMask(false);
				if (secondPartMaterial[3] == 1.0)
					gl.DepthMask(true);
				DRARINIX.OpenGL.gl.Materialfv(DRARINIX.OpenGL.gl.FRONT_AND_BACK, DRARINIX.OpenGL.gl.AMBIENT_AND_DIFFUSE, secondPartMaterial);
				if (DRARINIX.OpenGL.gl.IsList(m_secondDocFaceGLID) == true)
				DRARINIX.OpenGL.gl.CallList(m_secondDocFaceGLID);
				if (DRARINIX.OpenGL.gl.IsList(m_secondDocEdgeGLID) == true)
				DRARINIX.OpenGL.gl.CallList(m_secondDocEdgeGLID);
				
				DRARINIX.OpenGL.gl.DepthMask(false);
				DRARINIX.OpenGL.gl.Materialfv(DRARINIX.OpenGL.gl.FRONT_AND_BACK, DRARINIX.OpenGL.gl.AMBIENT_AND_DIFFUSE, firstPartMaterial);
				if (DRARINIX.OpenGL.gl.IsList(m_firstDocFaceGLID) == true)
				DRARINIX.OpenGL.gl.CallList(m_firstDocFaceGLID);
				if (DRARINIX.OpenGL.gl.IsList(m_firstDocEdgeGLID) == true)
				DRARINIX.OpenGL.gl.CallList(m_firstDocEdgeGLID);
				DRARINIX.OpenGL.gl.Disable(DRARINIX.OpenGL.gl.BLEND);
				DRARINIX.OpenGL.gl.DepthMask(true);
				// Points are drawn with lighting off so they keep their category colour, and
				// lighting is switched back on afterwards.
				if (DRARINIX.OpenGL.gl.IsList(m_CloudGlId) == true)
				{
					DRARINIX.OpenGL.gl.Disable(DRARINIX.OpenGL.gl.LIGHTING);
					DRARINIX.OpenGL.gl.CallList(m_CloudGlId);
					DRARINIX.OpenGL.gl.Enable(DRARINIX.OpenGL.gl.LIGHTING);
				}
				DRARINIX.OpenGL.gl.EndList();
			}
			else
			{

				// Equal opacities also land here, so the first part is drawn first.
				DRARINIX.OpenGL.gl.NewList(m_RedrawList, gl.COMPILE);
				DRARINIX.OpenGL.gl.Enable(DRARINIX.OpenGL.gl.BLEND);
				DRARINIX.OpenGL.gl.BlendFunc(DRARINIX.OpenGL.gl.SRC_ALPHA, DRARINIX.OpenGL.gl.ONE_MINUS_SRC_ALPHA);
				DRARINIX.OpenGL.gl.DepthMask(false);
				if (firstPartMaterial[3] == 1.0)
					DRARINIX.OpenGL.gl.DepthMask(true);
				DRARINIX.OpenGL.gl.Materialfv(DRARINIX.OpenGL.gl.FRONT_AND_BACK, DRARINIX.OpenGL.gl.AMBIENT_AND_DIFFUSE, firstPartMaterial);
				if (DRARINIX.OpenGL.gl.IsList(m_firstDocFaceGLID) == true)
				DRARINIX.OpenGL.gl.CallList(m_firstDocFaceGLID);
				if (DRARINIX.OpenGL.gl.IsList(m_firstDocEdgeGLID) == true)
				DRARINIX.OpenGL.gl.CallList(m_firstDocEdgeGLID);
				
				DRARINIX.OpenGL.gl.DepthMask(false);
				if (secondPartMaterial[3] == 1.0)
					DRARINIX.OpenGL.gl.DepthMask(true);
				DRARINIX.OpenGL.gl.Materialfv(DRARINIX.OpenGL.gl.FRONT_AND_BACK, DRARINIX.OpenGL.gl.AMBIENT_AND_DIFFUSE, secondPartMaterial);
				if (DRARINIX.OpenGL.gl.IsList(m_secondDocFaceGLID) == true)
				DRARINIX.OpenGL.gl.CallList(m_secondDocFaceGLID);
				if (DRARINIX.OpenGL.gl.IsList(m_secondDocEdgeGLID) == true)
				DRARINIX.OpenGL.gl.CallList(m_secondDocEdgeGLID);
				DRARINIX.OpenGL.gl.DepthMask(true);
				DRARINIX.OpenGL.gl.Disable(DRARINIX.OpenGL.gl.BLEND);
				if (DRARINIX.OpenGL.gl.IsList(m_CloudGlId) == true)
				{
					DRARINIX.OpenGL.gl.Disable(DRARINIX.OpenGL.gl.LIGHTING);
					DRARINIX.OpenGL.gl.CallList(m_CloudGlId);
					DRARINIX.OpenGL.gl.Enable(DRARINIX.OpenGL.gl.LIGHTING);
				}
				DRARINIX.OpenGL.gl.EndList();
			}
			// The new list shows on the next redraw.
			Document.RefreshDisplay();
		}

		// Below code must be added to add a node to display list
		private void AddNodeToDisplayList(ITreeItem pNode)
		{
			// Only display item nodes are added, and each is hidden, so its bounding box counts
			// for fitting while it never draws on its own.
			DisplayItemNode displaynode = pNode as DisplayItemNode;
			if (displaynode != null)
			{
				// Make node invisible as we donot want to show the node individually
				displaynode.Visible = false;
				(Document as ModelCompareDocument).GetDisplayControl().m_DisplayNodes.Add(pNode);
			}
		}

		/// <summary>
		/// Adds the node, then fits the view and refreshes it.
		/// </summary>
		private void SetCompareBoundingBox(DRARINIXTreeNode node)
		{
			AddNodeToDisplayList(node);
            (Document as ModelCompareDocument).GetDisplayControl().Fit();
            (Document as ModelCompareDocument).GetDisplayControl().RefreshDisplay();
		}

        /// <summary>
        /// Example: with aspectRatio 1.25, Dpi(204) gives 255.
        /// </summary>
        private int Dpi(int value)
        {
            return (int)(Math.Round(value * aspectRatio));
        }

        /// <summary>
        /// Sets the Group box text to the name of the file/document,if the length is more than 8 then model information is added to the text
        /// and this document name and group box text are send to PartGeom, PartCloud and Part_Part compare.
        /// </summary>
        private string SetGroupBoxText(DRARINIXGroupBox groupBox, string documentName, IDocument document)
        {
            // Names longer than GeneralUtility.MaxTabNameLength are shortened by
            // GetModifiedTabName using the document type and source file; shorter names are
            // returned unchanged.
            string oldTabName = documentName;
            if (oldTabName.Length > GeneralUtility.MaxTabNameLength)
            {
                string sourceFileName = null;
                string oldname = oldTabName;
                short type = document.GetDocumentType();
                sourceFileName = (document as Document).SourceFileName;

                return GeneralUtility.GetModifiedTabName(oldname, type, sourceFileName);
            }
            return oldTabName;
        }

		#region Event Handlers

		private void FirstPartColorChanged(object sender, EventArgs e)
		{
			// Changes made by SetDocumentNameToUI are ignored.
			if (m_initialColorChange == false)
			{
                // The active tab decides which picker feeds the first colour: the part picker on
                // the overlay tab, the cloud-density picker otherwise. The designer wires that
                // picker's ColorChanged and ValueChanged events to this handler.
                if (this.drarinixTabControl1.SelectedTab == this.drarinixTabControl1.Tabs[0])
                {
                    m_color1 = ultraPar1ColorPicker.Color;
                    ApplyGroupColors(ultraPar1ColorPicker.Color, m_color2, m_alpha1, m_alpha2);
                }
                else
                {
                    m_color1 = ClouddensityColorPicker.Color;
                    ApplyGroupColors(ClouddensityColorPicker.Color, m_color2, m_alpha1, m_alpha2);
                }
			}
		}

		private void SecondPartColorChanged(object sender, EventArgs e)
		{
			if (m_initialColorChange == false)
			{
				// The second colour is applied together with the current first colour and
				// transparencies.
				m_color2 = ultraPart2ColorPicker.Color;
                ApplyGroupColors(m_color1, ultraPart2ColorPicker.Color, m_alpha1, m_alpha2);
			}
		}

		private void trackBarPart1_Scroll(object sender, EventArgs e)
		{
            // This handler also serves trackBar1, and the active tab decides which slider is read.
            // Example: a value of 30 out of a maximum of 100 gives transparency 0.3, which
            // ApplyGroupColors draws as opacity 0.7.
            if (this.drarinixTabControl1.SelectedTab == this.drarinixTabControl1.Tabs[0])
            {
                double value1 = (double)(trackBarPart1.Value) / (double)(trackBarPart1.Maximum);
                m_alpha1 = value1;
                ApplyGroupColors(m_color1, m_color2, value1, m_alpha2);
            }
            else
            {
                double value2 = (double)(trackBar1.Value) / (double)(trackBar1.Maximum);
                m_alpha1 = value2;
                ApplyGroupColors(m_color1, m_color2, value2, m_alpha2);
            }
		}

        private void trackBarPart2_Scroll(object sender, EventArgs e)
		{
            // Same ratio for the second part; a value of 60 gives transparency 0.6.
            double value = (double)(trackBarPart2.Value) / (double)(trackBarPart2.Maximum);
			m_alpha2 = value;
            ApplyGroupColors(m_color1, m_color2, m_alpha1, value);
		}

		private void trackBarPart2_MouseLeave(object sender, EventArgs e)
		{
			// Focus returns to the dialog when the pointer leaves a slider.
			myDialog.Focus();
		}

		private void trackBarPart1_MouseLeave(object sender, EventArgs e)
		{
			myDialog.Focus();
		}

		private void drarinixPart1GroupBox_MouseEnter(object sender, System.EventArgs e)
		{
			// Shows the full first document name as the tooltip; the designer also wires
			// drarinixCloudDensityGroupBox to this handler.
			DRARINIXGroupBox groupBox = sender as DRARINIXGroupBox;
			UltraToolTipInfo tipInfo = null;
			if (groupBox == null) return;
			tipInfo = this.drarinixToolTip1.GetUltraToolTip(groupBox);
			if (tipInfo != null)
			{
				tipInfo.ToolTipText = firstGroupBoxActualText;
			}
		}

		private void drarinixPart2GroupBox_MouseEnter(object sender, System.EventArgs e)
		{
			// Shows the full second document name as the tooltip.
			DRARINIXGroupBox groupBox = sender as DRARINIXGroupBox;
			UltraToolTipInfo tipInfo = null;
			if (groupBox == null) return;
			tipInfo = this.drarinixToolTip1.GetUltraToolTip(groupBox);
			if (tipInfo != null)
			{
				tipInfo.ToolTipText = secondGroupBoxActualText;
			}
		}

		public string CompareTheLimits(string CompStatus)
		{
			// Returns CompStatus when m_dHigherTolerence exceeds m_dLowerTolerence, "equal" when
			// they match, and "none" only for the valid order. Example: 0.000001 and 0.0001 give
			// "none".
			if (m_dHigherTolerence > m_dLowerTolerence)
				return CompStatus;
			else if (m_dHigherTolerence == m_dLowerTolerence)
				return "equal";
			else
				return "none";
		}

		private void l_textBox_AfterExitEditMode(object sender, EventArgs e)
		{
            // Handles edits to the very-good bound; an empty box shows a warning instead.
            if (string.IsNullOrEmpty(l_textBox.Text) == false)
            {
                // Kept so an invalid order can be reverted.
                double previousTolerence = m_dHigherTolerence;
                try
                {
                    // Text is in the file unit and is divided back to internal units. Example:
                    // with a factor of 1000, entering 0.1 stores 0.0001.
                    double dConvertedValue = System.Convert.ToDouble(l_textBox.Text) / UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit());
                    string sConvertedValue = dConvertedValue.ToString();
                    m_dHigherTolerence = System.Convert.ToDouble(sConvertedValue);
                }
                catch
                {
                    // Unparsable text clears the box and restores the default bound.
                    l_textBox.Text = string.Empty;
                    m_dHigherTolerence = .000001;
                }

                // An empty other box blocks recolouring until both bounds are given.
                if (string.IsNullOrEmpty(g_textBox.Text))
                {
                    ShowInvalidValueMsgBox("higher");
                    return;
                }

                // "lower" is returned when the very-good bound now exceeds the other bound, and
                // that text selects the matching warning.
                string LimitStatus = CompareTheLimits("lower");
                if (string.Compare(LimitStatus, "none") != 0)
                {
                    ShowInvalidLimitMsgBox(LimitStatus);
                    // Revert to original value.
                    m_dHigherTolerence = previousTolerence;
                    // The box is rewritten from the reverted value.
                    l_textBox.Text = ((UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit())) * m_dHigherTolerence).ToString();
                    return;
                }

                // Rewrites the box from the stored value, which normalises the typed text.
                l_textBox.Text = ((UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit())) * m_dHigherTolerence).ToString();
                // Valid bounds allow saving again after a warning disabled it.
                this.excelExportBtn.Enabled = true;
                // Recolours the stored points with the new bounds on whichever GL path is in use.
                ICoreProfileDisplayControl controlCoreprofile = (Document as ModelCompareDocument).GetDisplayControl() as ICoreProfileDisplayControl;
                if (controlCoreprofile != null)
                    UpdatePointCloudColorCoreprofile(controlCoreprofile);
                else
                    UpdatePointCloudColor();
            }
            else
            {
                ShowInvalidValueMsgBox("lower");
            }
		}

		/// <summary>
		/// Handles edits to the not-acceptable bound the same way as l_textBox_AfterExitEditMode.
		/// </summary>
		private void g_textBox_AfterExitEditMode(object sender, EventArgs e)
		{
            if (string.IsNullOrEmpty(g_textBox.Text) == false)
            {
                double previousTolerence = m_dLowerTolerence;
                try
                {
                    // Text in the file unit is divided back to internal units.
                    double dConvertedValue = System.Convert.ToDouble(g_textBox.Text) / UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit());
                    string sConvertedValue = dConvertedValue.ToString();
                    m_dLowerTolerence = System.Convert.ToDouble(sConvertedValue);
                }
                catch
                {
                    g_textBox.Text = string.Empty;
                    // Unparsable text clears the box and restores the default bound of 0.0001.
                    m_dLowerTolerence = .0001;
                }

                if (string.IsNullOrEmpty(l_textBox.Text))
                {
                    ShowInvalidValueMsgBox("lower");
                    return;
                }

                // "higher" is returned when the very-good bound exceeds the new value.
                string LimitStatus = CompareTheLimits("higher");
                if (string.Compare(LimitStatus, "none") != 0)
                {
                    ShowInvalidLimitMsgBox(LimitStatus);
                    // Reverts to the previous bound and shows it again.
                    m_dLowerTolerence = previousTolerence;
                    g_textBox.Text = ((UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit())) * m_dLowerTolerence).ToString();
                    return;
                }

                g_textBox.Text = ((UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit())) * m_dLowerTolerence).ToString();
                this.excelExportBtn.Enabled = true;
                // Recolours the stored points with the new bounds.
                ICoreProfileDisplayControl controlCoreprofile = (Document as ModelCompareDocument).GetDisplayControl() as ICoreProfileDisplayControl;
                if (controlCoreprofile != null)
                    UpdatePointCloudColorCoreprofile(controlCoreprofile);
                else
                    UpdatePointCloudColor();
            }
            else
            {
                ShowInvalidValueMsgBox("higher");
            }
		}

		private void ShowInvalidLimitMsgBox(string limitType)
		{
			// Example: "lower" gives "The higher limit value is smaller than the lower limit.
			// Please specify a greater value for higher limit."
			string warnMsg = "The {0} limit value is {1} than the {2} limit. " + "Please specify a {3} value for {0} limit.";
			switch (limitType.ToLower())
			{
				case "lower":
					warnMsg = string.Format(warnMsg, "higher", "smaller", "lower", "greater");
					break;
				case "higher":
					warnMsg = string.Format(warnMsg, "lower", "greater", "higher", "smaller");
					break;
				case "equal":
					warnMsg = string.Format("The lower limit and higher limit values are equal." + 
                                            " Please alter any one of the values.");
					break;
				default:
					break;
			}
			// Saving stays off until valid bounds are entered.
			this.excelExportBtn.Enabled = false;
			GeneralUI.ActivateWarningMsgWnd((Document as DocumentBase).MdiParent, "Parts Compare", "Invalid limits", warnMsg);
		}

		private void ShowInvalidValueMsgBox(string limitType)
        {
            // Disables saving and warns about an empty limit.
            string warnMsg = string.Format("Please enter a valid value for {0} limit.", limitType);
            this.excelExportBtn.Enabled = false;
            GeneralUI.ActivateWarningMsgWnd((Document as DocumentBase).MdiParent, "Parts Compare", "Invalid value", warnMsg);
        }

        private void l_textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressEvent(sender, e);
        }

        private void g_textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressEvent(sender, e);
        }

        /// <summary>
        /// KeyPressEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeyPressEvent(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Filters keys for the bound text boxes: digits, backspace, a single exponent, a
            // minus, a single decimal point and Enter; any other key is swallowed.
            char key = e.KeyChar;
            DRARINIXTextBox cctextbox = sender as DRARINIXTextBox;
            //check whether the key is numeric or arrow keys
            if (Char.IsNumber(key))
            {
                if (cctextbox.Text.Length != 0)
                {
                    e.Handled = false;
                }
            }
            else
            {
                //For text boxes like Increment, we dont accept alphabets and other characters. Only numbers and decimal points can be accepted.
                switch (key)
                {
                    // Backspace is always allowed.
                    case '\b':
                        e.Handled = false;
                        break;
                    // An exponent is accepted only if the text has no e or E yet. Example: "1e"
                    // blocks a second e.
                    case 'E':
                    case 'e':
                        int exponentcount = 0;
                        string exponentstring = key.ToString().ToLower();
                        for (int i = 0; i < cctextbox.Text.Length; i++)
                        {
                            char ch = cctextbox.Text[i];
                            if (ch.ToString().Contains("e") || ch.ToString().Contains("E"))
                                exponentcount++;
                        }
                        if (exponentcount == 0)
                        {
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                        break;
                    // The scan starts at index 1, so a leading minus is not counted. Example: "-1"
                    // accepts another minus, while "1-2" does not.
                    case '-':
                        int negativecount = 0;
                        string minusstring = key.ToString().ToLower();
                        for (int i = 1; i < cctextbox.Text.Length; i++)
                        {
                            if (cctextbox.Text[i].ToString().Contains("-"))
                                negativecount++;
                        }
                        if (negativecount == 0)
                        {
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                        break;
                    // A second decimal point is refused.
                    case '.':
                        string decimalString = key.ToString().ToLower();
                        if (cctextbox.Text.Contains(decimalString))
                        {
                            e.Handled = true;
                        }
                        else
                        {
                            e.Handled = false;
                        }
                        break;
                    // Enter moves focus to the dialog, which ends editing in the box.
                    case '\r':
                        myDialog.Focus();
                        break;
                    // Any other character is swallowed.
                    default:
                        e.Handled = true;
                        break;
                }
            }
        }
		#endregion

        /// <summary>
        /// Update Cloud Points Color for Pc-Cc and Pc-Pc
        /// </summary>
        private void UpdatePointCloudColor()
        {
            // A fresh id is taken on every call and passed to SetGLList as the second document's
            // edge list, so the redraw list calls the new cloud.
            DRARINIX.OpenGL.gl.DeleteLists(m_CloudGlId, 1);
            m_CloudGlId = (uint)UniqueIDGenerator.GetUniqueTag();
            float[] color = new float[3] { 0.0f, 1.0f, 0.0f }; // green
            bool isTransparentColor = false;
            DRARINIX.OpenGL.gl.NewList(m_CloudGlId, gl.COMPILE);
            // Recolours the stored pairs with the current bounds, colours and flags, without
            // measuring again.
            for (int i = 0; i < m_aPointDataCollection.Count; i++)
            {
                Pair p = (Pair)m_aPointDataCollection[i];
                SetPointColor((double)p.Second, ref color, ref isTransparentColor);
                if (!isTransparentColor)
                {
                    DisplayUtility.GlUtility.DisplayVertex((double[])p.First, color);
                }
                color.Initialize();
                isTransparentColor = false;
            }
            DRARINIX.OpenGL.gl.EndList();
            if (color != null)
                color = null;
            // The cloud-density picker colour and fixed green are applied through SetGLList.
            m_color1 = ClouddensityColorPicker.Color;
            m_color2 = Color.FromArgb(0, 255, 0);
            // Reads the counters this loop filled, then clears them.
            this.DisplayPercentagePtCategoryList();
            this.SetGLList(m_firstDocFaceGLID, m_firstDocEdgeGLID, m_secondDocFaceGLID, m_CloudGlId);
        }


        /// <summary>
        /// DisplayPercentagePtCategoryList
        /// </summary>
        private void DisplayPercentagePtCategoryList()
        {
            // Each row's % cell is its counter over all stored points, rounded to one decimal.
            // Example: 150 very-good points out of 200 give "75.0 %". Rows 0, 1 and 2 are very
            // good, within limits and not acceptable.
            this.acceptableTable.Rows[0][2] = (UnitConvert.GetRoundedValueAsString(((double)lower_PointsCount * 100.0) / (double)m_aPointDataCollection.Count, 1) + " %").ToString();
            this.acceptableTable.Rows[1][2] = (UnitConvert.GetRoundedValueAsString((double)((between_PointsCount * 100.0f) / m_aPointDataCollection.Count), 1) + " %").ToString();
            this.acceptableTable.Rows[2][2] = (UnitConvert.GetRoundedValueAsString((double)((greater_PointsCount * 100.0f) / m_aPointDataCollection.Count), 1) + " %").ToString();
            this.ptCountLabel.Text = m_aPointDataCollection.Count.ToString();
            // The counters are cleared so the next colouring pass starts from zero.
            lower_PointsCount = 0;
            between_PointsCount = 0;
            greater_PointsCount = 0;
        }

        /// <summary>
        /// Re-generate points
        /// </summary>
        private void CloudDensityRecomputeBtn_Click(object sender, EventArgs e)
        {
            // The button stays disabled until a different density is selected again.
            this.CloudDensityRecomputeBtn.Enabled = false;
            System.Windows.Forms.Cursor currentCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            m_color1 = ClouddensityColorPicker.Color;
            m_color2 = Color.FromArgb(0, 255, 0);
            // Resamples at the selected density on the path that matches the control, then redraws
            // with the current colours.
            if ((Document as ModelCompareDocument).GetDisplayControl() as ICoreProfileDisplayControl != null)
            {
                this.GeneratePointCoreprofile(null);
                setGLCoreProfile();
            }
            else
            {
                // The new cloud list is compiled under m_CloudGlId and stored as the second edge
                // id.
                this.GeneratePoint(null);
                this.SetGLList(m_firstDocFaceGLID, m_firstDocEdgeGLID, m_secondDocFaceGLID, m_CloudGlId);
            }
            this.Cursor = currentCursor;
            myDialog.Focus();
        }

        /// <summary>
        /// Enable/Disable recompute button
        /// </summary>
        private void drarinixCloudPointDisplayDensityRadioButton_ValueChanged(object sender, EventArgs e)
        {
            // Recompute is enabled only when the selection differs from the density the points
            // were sampled with.
            if (this.drarinixCloudPointDisplayDensityRadioButton.CheckedIndex == m_checkedindexvalue)
            {
                CloudDensityRecomputeBtn.Enabled = false;
            }
            else
            {
                CloudDensityRecomputeBtn.Enabled = true;
            }
        }

         /// <summary>
        /// SavetoXLS
        /// </summary>
        private Workbook SavetoXLS()
        {
            // Builds one sheet: a title in row 0, the file names in rows 2 and 3, a unit note in
            // row 5, headers in row 8 and one row per point from row 9, all within columns 1 to 6.
            Workbook wk = new Workbook();
            Worksheet ws = wk.Worksheets.Add("Point data Information");
            // Coordinates and distances are multiplied by this factor, as the text boxes are, so
            // the sheet shows the file unit.
            double fileUnitFactor = UnitConvert.GetUnitConversionFactor(m_firstDocNode.GetFileUnit());
            string unit = UnitConvert.GetUnitAsString(m_firstDocNode.GetFileUnit());
            ws.Rows[0].Cells[2].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            ws.Rows[0].Cells[2].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            ws.Rows[0].Cells[2].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            ws.Rows[0].Cells[2].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            ws.Rows[0].Cells[2].CellFormat.Font.Name = "Tahoma";
            ws.Rows[0].Cells[2].CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
            ws.Rows[0].Cells[2].CellFormat.Alignment = Infragistics.Documents.Excel.HorizontalCellAlignment.Center;
            ws.Rows[0].Cells[2].Value = "Parts Compare Result";
            // Merges row 0 from column 1 to column 6 under the title.
            ws.MergedCellsRegions.Add(0, 1, 0, 6);

            ws.Rows[2].Cells[1].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            ws.Rows[2].Cells[1].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            ws.Rows[2].Cells[1].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            ws.Rows[2].Cells[1].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            ws.Rows[2].Cells[1].CellFormat.Font.Name = "Tahoma";
            ws.Rows[2].Cells[1].CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
            ws.Rows[2].Cells[1].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightYellow;
            ws.Rows[2].Cells[1].Value = "File 1 :";

            ws.Rows[2].Cells[2].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            ws.Rows[2].Cells[2].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            ws.Rows[2].Cells[2].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            ws.Rows[2].Cells[2].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            ws.Rows[2].Cells[2].CellFormat.Font.Name = "Tahoma";
            ws.Rows[2].Cells[2].CellFormat.Font.Italic = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
            ws.Rows[2].Cells[2].Value = firstDocName;
            ws.MergedCellsRegions.Add(2, 2, 2, 6);

            ws.Rows[3].Cells[1].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            ws.Rows[3].Cells[1].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            ws.Rows[3].Cells[1].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            ws.Rows[3].Cells[1].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            ws.Rows[3].Cells[1].CellFormat.Font.Name = "Tahoma";
            ws.Rows[3].Cells[1].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightYellow;
            ws.Rows[3].Cells[1].CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
            ws.Rows[3].Cells[1].Value = "File 2 :";

            ws.Rows[3].Cells[2].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            ws.Rows[3].Cells[2].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            ws.Rows[3].Cells[2].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            ws.Rows[3].Cells[2].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            ws.Rows[3].Cells[2].CellFormat.Font.Name = "Tahoma";
            ws.Rows[3].Cells[2].CellFormat.Font.Italic = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
            ws.Rows[3].Cells[2].Value = secondDocName;
            ws.MergedCellsRegions.Add(3, 2, 3, 6);

            ws.Rows[5].Cells[1].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            ws.Rows[5].Cells[1].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            ws.Rows[5].Cells[1].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            ws.Rows[5].Cells[1].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            ws.Rows[5].Cells[1].CellFormat.Font.Name = "Tahoma";
            ws.Rows[5].Cells[1].Value = "Note: All values mentioned in this document are in " + unit;
            ws.MergedCellsRegions.Add(5, 1, 5, 6);

            ws.Rows[8].Cells[1].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[1].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[1].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[1].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[1].CellFormat.Font.Name = "Tahoma";
            ws.Rows[8].Cells[1].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightGray;
            ws.Rows[8].Cells[1].CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
            ws.Rows[8].Cells[1].Value = "S.No";

            ws.Rows[8].Cells[2].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[2].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[2].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[2].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[2].CellFormat.Font.Name = "Tahoma";
            ws.Rows[8].Cells[2].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightGray;
            ws.Rows[8].Cells[2].CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
            ws.Rows[8].Cells[2].Value = "X Location";

            ws.Rows[8].Cells[3].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[3].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[3].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[3].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[3].CellFormat.Font.Name = "Tahoma";
            ws.Rows[8].Cells[3].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightGray;
            ws.Rows[8].Cells[3].CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
            ws.Rows[8].Cells[3].Value = "Y Location";

            ws.Rows[8].Cells[4].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[4].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[4].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[4].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[4].CellFormat.Font.Name = "Tahoma";
            ws.Rows[8].Cells[4].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightGray;
            ws.Rows[8].Cells[4].CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
            ws.Rows[8].Cells[4].Value = "Z Location";

            ws.Rows[8].Cells[5].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[5].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[5].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[5].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[5].CellFormat.Font.Name = "Tahoma";
            ws.Rows[8].Cells[5].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightGray;
            ws.Rows[8].Cells[5].CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
            ws.Rows[8].Cells[5].Value = "Distance";

            ws.Rows[8].Cells[6].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[6].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[6].CellFormat.RightBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[6].CellFormat.TopBorderColor = System.Drawing.Color.Black;
            ws.Rows[8].Cells[6].CellFormat.Font.Name = "Tahoma";
            ws.Rows[8].Cells[6].CellFormat.FillPatternForegroundColor = System.Drawing.Color.LightGray;
            ws.Rows[8].Cells[6].CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
            ws.Rows[8].Cells[6].Value = "Category";

            // Data starts below the header row, so the serial number is rowIndex minus 8, starting
            // at 1.
            int rowIndex = 9;
            string catName=string.Empty;
            // Every stored pair is written, including points in hidden categories.
            foreach (Pair p in m_aPointDataCollection)
            {
                // The category uses the same thresholds as SetPointColor.
                this.GetPointCategoryAsString((double)p.Second, ref catName);
                // Set the borders.
                for (int columnIndex = 1; columnIndex <= 6; columnIndex++)
                {
                    ws.Rows[rowIndex].Cells[columnIndex].CellFormat.BottomBorderColor = System.Drawing.Color.Black;
                    ws.Rows[rowIndex].Cells[columnIndex].CellFormat.LeftBorderColor = System.Drawing.Color.Black;
                    ws.Rows[rowIndex].Cells[columnIndex].CellFormat.RightBorderColor = System.Drawing.Color.Black;
                    ws.Rows[rowIndex].Cells[columnIndex].CellFormat.TopBorderColor = System.Drawing.Color.Black;
                    ws.Rows[rowIndex].Cells[columnIndex].CellFormat.Alignment = Infragistics.Documents.Excel.HorizontalCellAlignment.Center;
                }
                ws.Rows[rowIndex].Cells[1].Value = rowIndex - 8;
                ws.Rows[rowIndex].Cells[2].Value = (p.First as double[])[0] * fileUnitFactor;
                ws.Rows[rowIndex].Cells[3].Value = (p.First as double[])[1] * fileUnitFactor;
                ws.Rows[rowIndex].Cells[4].Value = (p.First as double[])[2] * fileUnitFactor;
                ws.Rows[rowIndex].Cells[5].Value = (double)p.Second * fileUnitFactor;
                ws.Rows[rowIndex].Cells[6].Value = catName;
                rowIndex += 1;
            }
            return wk;
        }

        /// <summary>
        /// Save to excel
        /// </summary>
        private void excelExportBtn_Click(object sender, EventArgs e)
        {
            // Saves only when both bounds are filled in.
            if (string.IsNullOrEmpty(l_textBox.Text) == false && string.IsNullOrEmpty(g_textBox.Text) == false)
            {
                FileDialogs.FilterList = new ArrayList() { "Microsoft Excel (*.xls)|*.xls" };
                string fileName = FileDialogs.GetDefaultSaveFileName("Part_Compare_Result");
                string fielPath = FileDialogs.GetFileName(FILEDIALOGOPTION.SAVEFILE, fileName);
                // A cancelled save dialog returns null, and nothing is written.
                if (fielPath == null) 
                    return; 
                // The workbook is written in the BIFF8 format to the chosen .xls path.
                BIFF8Writer.WriteWorkbookToFile(SavetoXLS(), fielPath);
            }
        }

        /// <summary>
        /// GetPointCategoryAsString
        /// </summary>
        /// <param name="l_dDistance"></param>
        /// <param name="catName"></param>
        private void GetPointCategoryAsString(double l_dDistance,ref string catName)
        {
            // Same order of tests as SetPointColor, so the exported category matches the drawn
            // colour.
            if (System.Math.Abs(l_dDistance - 0.0) >= m_dLowerTolerence)
            {
                catName= "Not Acceptable";
            }
            else if ((Math.Abs(l_dDistance - 0.0) > m_dHigherTolerence) &&
                      (Math.Abs(l_dDistance - 0.0) < m_dLowerTolerence))
            {
                catName = "Acceptable (Within limits)";
            }
            else if (Math.Abs(l_dDistance - 0.0) <= m_dHigherTolerence)
            {
                catName = "Acceptable (Very Good)";
            }
        }

        private string GetEnumString(CATEGORY_TYPE type)
        {
            // Text of each category for the grid; any other value gives an empty string.
            string enumString = string.Empty;
            switch (type)
            {
                case CATEGORY_TYPE.ACCEPTABLE:
                    enumString = "Acceptable (Very Good)";
                    break;
                case CATEGORY_TYPE.WITHIN_LIMITS:
                    enumString = "Acceptable (Within Limits)";
                    break;
                case CATEGORY_TYPE.NOT_ACCEPTABLE:
                    enumString = "Not Acceptable";
                    break;
                default:
                    break;
            }
            return enumString;
        }

        /// <summary>
        /// PopulateGrid
        /// </summary>
        private void PopulateGrid()
        {
            // Each row starts checked, matching the three bShow flags, and its colour cells match
            // acceptableColor1 to acceptableColor3.
            DataRow row = null;
            row = acceptableTable.NewRow();
            row[acceptableTable.Columns[0]] = true;
            row[acceptableTable.Columns[1]] = GetEnumString(CATEGORY_TYPE.ACCEPTABLE);
            acceptableTable.Rows.Add(row);
            acceptableGrid.Rows[0].Cells[3].ButtonAppearance.BackColor = System.Drawing.Color.Lime;
            acceptableGrid.Rows[0].Cells[3].Appearance.BackColor = System.Drawing.Color.Lime;

            row = acceptableTable.NewRow();
            row[acceptableTable.Columns[0]] = true;
            row[acceptableTable.Columns[1]] = GetEnumString(CATEGORY_TYPE.WITHIN_LIMITS);
            acceptableTable.Rows.Add(row);
            acceptableGrid.Rows[1].Cells[3].ButtonAppearance.BackColor = System.Drawing.Color.Yellow;
            acceptableGrid.Rows[1].Cells[3].Appearance.BackColor = System.Drawing.Color.Yellow;

            row = acceptableTable.NewRow();
            row[acceptableTable.Columns[0]] = true;
            row[acceptableTable.Columns[1]] = GetEnumString(CATEGORY_TYPE.NOT_ACCEPTABLE);
            acceptableTable.Rows.Add(row);
            acceptableGrid.Rows[2].Cells[3].ButtonAppearance.BackColor = System.Drawing.Color.Red;
            acceptableGrid.Rows[2].Cells[3].Appearance.BackColor = System.Drawing.Color.Red;
        }
       
        /// <summary>
        /// Event for cell button click
        /// </summary>
        private void acceptableGrid_ClickCellButton(object sender, CellEventArgs e)
        {
            // Only the colour button column opens the dialog; the dialog starts on the button's
            // current colour.
            if (e.Cell.StyleResolved == ColumnStyle.Button)
            {
                colorDlg.FullOpen = true;
                colorDlg.Color = e.Cell.ButtonAppearance.BackColor;
                // If the dialog is cancelled the starting colour is kept, and the cloud is still
                // recoloured with it.
                Color acceptableColorTemp = colorDlg.Color;
                if (colorDlg.ShowDialog() == DialogResult.OK)
                {
                    acceptableColorTemp = colorDlg.Color;
                    e.Cell.ButtonAppearance.BackColor = acceptableColorTemp;
                    e.Cell.Appearance.BackColor = acceptableColorTemp;
                }
                // The row index selects the category, following the CATEGORY_TYPE order.
                CATEGORY_TYPE catType = (CATEGORY_TYPE)e.Cell.Row.Index;
                switch (catType)
                {
                    case CATEGORY_TYPE.ACCEPTABLE:
                        acceptableColor1 = acceptableColorTemp;
                        break;
                    case CATEGORY_TYPE.WITHIN_LIMITS:
                        acceptableColor2 = acceptableColorTemp;
                        break;
                    case CATEGORY_TYPE.NOT_ACCEPTABLE:
                        acceptableColor3 = acceptableColorTemp;
                        break;
                    default:
                        break;
                }
                // Recolours the stored points with the new colour.
                ICoreProfileDisplayControl controlCoreprofile = (Document as ModelCompareDocument).GetDisplayControl() as ICoreProfileDisplayControl;
                if (controlCoreprofile != null)
                    UpdatePointCloudColorCoreprofile(controlCoreprofile);
                else
                    UpdatePointCloudColor();
            }
        }

        /// <summary>
        /// The check box of a row shows or hides the points of its category; the cloud is coloured again.
        /// </summary>
        private void acceptableGrid_CellChange(object sender, CellEventArgs e)
        {
            // Only check-box cells change visibility.
            if (e.Cell.StyleResolved != ColumnStyle.CheckBox)
                return;
            // The cell text holds the pending check state and is read as a boolean.
            bool bShow = Convert.ToBoolean(e.Cell.Text);
            switch ((CATEGORY_TYPE)e.Cell.Row.Index)
            {
                case CATEGORY_TYPE.ACCEPTABLE:
                    bShowAcceptable = bShow;
                    break;
                case CATEGORY_TYPE.WITHIN_LIMITS:
                    bShowWithinLimits = bShow;
                    break;
                case CATEGORY_TYPE.NOT_ACCEPTABLE:
                    bShowNotAcceptable = bShow;
                    break;
            }
            // Recolours so that the shown or hidden category takes effect at once.
            ICoreProfileDisplayControl controlCoreprofile = (Document as ModelCompareDocument).GetDisplayControl() as ICoreProfileDisplayControl;
            if (controlCoreprofile != null)
                UpdatePointCloudColorCoreprofile(controlCoreprofile);
            else
                UpdatePointCloudColor();
        }

        /// <summary>
        /// InitializeLayout for acceptable grid
        /// </summary>
        private void acceptableGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // acceptableGrid
            e.Layout.Bands[0].Columns[0].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            // Column 0 is the editable visibility check box, columns 1 and 2 are read-only text,
            // and column 3 is the always-visible colour button.
            e.Layout.Bands[0].Columns[0].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;            
            e.Layout.Bands[0].Columns[0].CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            e.Layout.Bands[0].Columns[0].Header.Caption = "";
            e.Layout.Bands[0].Columns[0].Width = 22;
            e.Layout.Bands[0].Override.CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.None;

            e.Layout.Bands[0].Columns[1].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[1].CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            e.Layout.Bands[0].Columns[1].Header.Caption = "Category";
            e.Layout.Bands[0].Columns[1].Width = 166;
            e.Layout.Bands[0].Override.CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.None;

            e.Layout.Bands[0].Columns[2].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[2].CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            e.Layout.Bands[0].Columns[2].Header.Caption = "";
            e.Layout.Bands[0].Columns[2].Width = 46;

            e.Layout.Bands[0].Columns[3].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[3].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            e.Layout.Bands[0].Columns[3].CellButtonAppearance.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            e.Layout.Bands[0].Columns[3].CellButtonAppearance.BorderColor3DBase = Color.Transparent;
            e.Layout.Bands[0].Columns[3].ButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            e.Layout.Bands[0].Columns[3].Header.Caption = "";
            e.Layout.Bands[0].Columns[3].Width = 16;

            // Clicking selects the whole row, except in the check-box column, which is edited.
            e.Layout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            e.Layout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            e.Layout.BorderStyle = UIElementBorderStyle.None;
        }

        public void Redraw_CoreProfile()
        {
            // Core-profile counterpart of ReDraw: draws both parts and the points again from the
            // stored materials instead of calling a list.
            DrawForCoreProfile(m_compFirstPartMaterial, m_compSecondPartMaterial);
        }
	}
}
