/*
 * Shows a comparison of two CAD documents in a WinForms document window that hosts an OpenGL
 * display control. The constructor builds the control and document properties, names the window
 * after the first document's file, then loads a compare feature from an assembly in the startup
 * folder, passing it both documents and two integer options. The display's mouse input is then
 * routed to its analysis operation. Closing the window ends and drops the feature and stops this
 * document's session in the application's document list. Printing draws the display control onto
 * each page, and the IDocument members forward to the base class.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

using DRARINIX.EnSuiteUIUtility;
using DRARINIX.DisplayComponent;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;

namespace DRARINIX.CADDocuments
{
	public class ModelCompareDocument : DRARINIX.EnSuiteUIUtility.DocumentBase, IDocument, DRARINIX.EnSuiteUIUtility.IPrintableDocument
	{
        private System.ComponentModel.IContainer components = null;
        private OpenGlDisplayControl m_displayCtrl;
		#region ICADFeatureProvider Specific
		/// <summary>
		/// Holds the loaded compare feature from construction until the window closes;
		/// Document_Closed ends it and clears it.
		/// </summary>
		private IFeatureUI ActiveFeature = null;

        private void CreateCompareFeature(CADDocumentBase SourceDoument,
            CADDocumentBase SecondDocument,
            int ComPareOption, int PointDensityOption)
		{
            // The feature receives these values by position, so the slot order (source, second
            // document, compare option, density option) is the contract with the loaded type.
            object[] passData = new object[4];
            passData[0] = SourceDoument;
            passData[1] = SecondDocument;
            passData[2] = ComPareOption;
            passData[3] = PointDensityOption;
            string typeName = "DRARINIX.TalviNix.DRARINIXPartsCompare";
			// The feature type is loaded by name from TalviNix.dll in the startup folder.
			ActiveFeature = ApplicationFeature.CreateFeature(Application.StartupPath + "\\TalviNix.dll", typeName, passData);
			// The host document is assigned before Initialize runs, so the feature already has its
			// document during initialization.
			ActiveFeature.Document = this;
			ActiveFeature.Initialize();
		}

		#endregion ICADFeatureProvider Specific

        public ModelCompareDocument(CADDocumentBase SourceDoument, CADDocumentBase SecondDocument,
            int CompareOption, int PointDensityOption)
        {
            // ResizeRedraw makes the form repaint its whole client area on every resize rather
            // than only the newly exposed part.
            SetStyle(ControlStyles.ResizeRedraw, true);

            // InitializeComponent must come first because it creates m_displayCtrl, which the
            // lines below use.
            InitializeComponent();
            InitializeDocumentProperties();
            this.Closed += new EventHandler(Document_Closed);
            // Path.GetFileName keeps only the last path segment with its extension, so a source at
            // "C:\parts\a.stp" gives the name "a.stp".
            this.DocumentName = System.IO.Path.GetFileName(SourceDoument.SourceFileName);
            CreateCompareFeature(SourceDoument, SecondDocument, CompareOption, PointDensityOption);

            // The "as" cast gives null rather than throwing if the analysis entry does not
            // implement IMouseEvents.
            m_displayCtrl.MouseEventInterface = m_displayCtrl.m_OperationObjList[DRARINIXOperations.ANALYSIS] as IMouseEvents;
            m_displayCtrl.HideCADCameraToolbar();
        }


        public short GetDocumentType()
        {
            return DOCUMENTTYPE.MODELCOMPARE;
        }

        public string GetIcon()
        {
            string strImage;

            strImage = Application.StartupPath + "\\Images\\CompareDoc.ico";

            return strImage;
        }

        public void RefreshDisplay()
        {
            m_displayCtrl.RefreshDisplay();
        }

        public string GetDocumentName(FileItemNode node)
        {
            // When the node has a location, the name is the file-name part of that path; otherwise
            // the node's own name is used.
            string strLocation = node.GetLocation();
            if (strLocation != null)
            {
                System.IO.FileInfo Info = new System.IO.FileInfo(strLocation);
                return Info.Name;
            }
            return node.GetNodeName();
        }

		private void Document_Closed(object sender, EventArgs e)
		{
			// The null check lets the handler run even if no feature was created; the field is
			// cleared either way.
			if (ActiveFeature != null)
			{
				ActiveFeature.End();
			}

			ActiveFeature = null;

            CCECADDocumentUtilities.StopDocPSSesion(MainApplication.GetDocumentsList(), this);
		}


        public OpenGlDisplayControl GetDisplayControl()
        {
            return m_displayCtrl;
        }

        public void PrintDocument()
        {
            // The dialog is shown modally with this window as owner, and each page it prints calls
            // printDlg_PrintPage.
            DRARINIX.LorlaLio.DRARINIXPrintDialog ShowPrintDlg = new DRARINIX.LorlaLio.DRARINIXPrintDialog();
            ShowPrintDlg.DocumentName = "ModelCompareDocument";
            ShowPrintDlg.PrintPage += new PrintPageEventHandler(this.printDlg_PrintPage);
            ShowPrintDlg.ShowDialog(this);
        }

        private void printDlg_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Every page is drawn from the current state of m_displayCtrl.
            CCECADDocumentUtilities.DrawPrintDocument(sender, e, m_displayCtrl);
        }

		
    #region Overridden Methods

		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, never from a finalizer
			// pass.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ModelCompareDocument));
            this.m_displayCtrl = new OpenGlDisplayControl();
            this.SuspendLayout();
            // 
            // m_displayCtrl
            // 
            this.m_displayCtrl.AllowMultiSelect = false;
            this.m_displayCtrl.BACKGROUND_COLOR_BOTTOM = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_displayCtrl.BACKGROUND_COLOR_TOP = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(180)))));
            this.m_displayCtrl.DisplayType = DRARINIX.EnSuiteUIUtility.ShadeMode.SHADED_OPENGL;
            this.m_displayCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_displayCtrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_displayCtrl.Location = new System.Drawing.Point(2, 2);
            this.m_displayCtrl.Name = "m_displayCtrl";
            this.m_displayCtrl.ShowCameraToolbar = true;
            this.m_displayCtrl.Size = new System.Drawing.Size(920, 613);
            this.m_displayCtrl.TabIndex = 0;
            this.m_displayCtrl.TRANSPERENCY = 1F;
            this.m_displayCtrl.ViewDirection = DRARINIX.EnSuiteUIUtility.StandardViewDirection.Axo;
            // 
            // ModelCompareDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(924, 617);
            this.Controls.Add(this.m_displayCtrl);
            this.Name = "ModelCompareDocument";
            this.Text = "ModelCompareDocument";
            this.ResumeLayout(false);

        }

        #endregion

        #region Explicit IDocument Implementatioin

        /// <summary>
        /// Each explicit IDocument member below forwards straight to the base class with no added
        /// behaviour.
        /// </summary>
        bool IDocument.ShowDocument()
        {
            return base.ShowDocument();
        }
        void IDocument.AttachCallBackFunction()
        {
            base.AttachCallBackFunction();
        }
        void IDocument.DetactCallBackFunction()
        {
            base.DetactCallBackFunction();
        }
        void IDocument.InitializeDocumentProperties()
        {
            base.InitializeDocumentProperties();
        }
        void IDocument.ClearDocumentProperties()
        {
            base.ClearDocumentProperties();
        }
        bool IDocument.PreProcessDocument()
        {
            return base.PreProcessDocument();
        }
        bool IDocument.ShowInNewTab
        {
            get
            {
                return base.ShowInNewTab;
            }
            set
            {
                base.ShowInNewTab = value;
            }
        }
        string IDocument.DocumentName
        {
            get
            {
                return base.DocumentName;
            }
            set
            {
                base.DocumentName = value;
            }
        }
        bool IDocument.IsActiveTab
        {
            get
            {
                return base.IsActiveTab;
            }
            set
            {
                base.IsActiveTab = value;
            }
        }

        DRARINIX.EnSuiteUIUtility.SetDocumentProperties IDocument.SetProperty
        {
            get
            {
                return base.SetProperty;
            }
        }
        DRARINIX.EnSuiteUIUtility.StoreDocumentProperties IDocument.StoreProperty
        {
            get
            {
                return base.StoreProperty;
            }
        }

        #endregion
    }
}
