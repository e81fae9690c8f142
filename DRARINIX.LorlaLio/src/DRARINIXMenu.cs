using System.Windows.Forms;
using System.ComponentModel;

namespace DRARINIX.LorlaLio
{
    /// <summary>
    /// Main menu that owns a components container for designer-added parts.
    /// </summary>
    public class DRARINIXMenu : MainMenu
    {
        private System.ComponentModel.IContainer components;
        public DRARINIXMenu()
        {
            InitializeComponent();
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        /// <summary>
        /// The components container is disposed only when called from Dispose(), not from the
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
