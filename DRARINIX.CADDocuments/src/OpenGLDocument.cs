using System.Drawing;
using System.Windows.Forms;
using DRARINIX.DisplayComponent;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// Document window whose client area is filled by an OpenGL display control with a camera
    /// toolbar.
    /// </summary>
    public class OpenGLDocument : CADDocumentBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer constructor: builds the display with no file or format handed to the base
        /// class, so the document starts empty.
        /// </summary>
        public OpenGLDocument()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// This constructor must be called when the document
        /// will open an existing file
        /// </summary>
        /// <param name="sFileName">
        /// This argument being a documentation file which can be opened
        /// as a CAD document
        /// </param>
        /// <param name="dState">
        /// This argument must be set to Open state because we want to
        /// open an existing document
        /// </param>
        public OpenGLDocument(string sFileName, DOCUMENTSTATE dState)
            : base(sFileName, dState)
        {
            // InitializeComponent runs after the base constructor, so the display control exists
            // only once the base has stored the file name and state.
            this.InitializeComponent();
        }

        /// <summary>
        /// This constructor must be called when a new file will be saved
        /// </summary>
        /// <param name="fileFormat">This argument represents the file which will be
        /// saved</param>
        public OpenGLDocument(IFileFormatProcessor fileFormat)
            : base(fileFormat)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// To get the reference of the display control
        /// </summary>
        /// <returns></returns>
        public IDisplayControlBase GetDisplayControl()
        {
            // Returns the control created in InitializeComponent; it is never null after any
            // constructor has run.
            return (this.DisplayControl);
        }

        /// <summary>
        /// This is a method to clean the resources which have been
        /// optained by the process
        /// </summary>
        /// <param name="disposing">
        /// This argument indicates that the process is finished
        /// and the resources can be stripped
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so this guard stops a null call; the
            // OpenGL display control is disposed through the base class's Dispose, not through
            // this container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenGLDocument));
            this.DisplayControl = new DRARINIX.DisplayComponent.OpenGlDisplayControl();
            this.SuspendLayout();
            // 
            // m_displayCtrl
            // 
            this.DisplayControl.DisplayType = ((DRARINIX.EnSuiteUIUtility.ShadeMode)(0));
            ((System.Windows.Forms.Control)this.DisplayControl).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)this.DisplayControl).Location = new System.Drawing.Point(2, 2);
            ((System.Windows.Forms.Control)this.DisplayControl).Name = "m_displayCtrl";
            this.DisplayControl.ShowCameraToolbar = true;
            ((System.Windows.Forms.Control)this.DisplayControl).Size = new System.Drawing.Size(920, 613);
            ((System.Windows.Forms.Control)this.DisplayControl).TabIndex = 0;
            // 
            // OpenGLDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(924, 617);
            this.Name = "OpenGLDocument";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
