using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinTabs;
using DRARINIX.EnSuiteUIUtility;
using System;
using Infragistics.Win.UltraWinToolbars;
namespace DRARINIX.CADDocuments
{
    public partial class CADDocumentBase : FormatDocumentBase, IPrintableDocument
    {
        #region GetCADFileFormat
        /// <summary>
        /// This method is to Get file format of the loaded CAD file
        /// </summary>
        public String GetCADFileFormat()
        {
            string fileFormat = "";

            fileFormat = (formatProcessor as CadFileFormatBase).GetFileType;

            return fileFormat;
        }
        #endregion GetCADFileFormat

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (ApplicationSubToolbarsManager != null)
            {
                ApplicationSubToolbarsManager.ToolClick -= new ToolClickEventHandler(displayToolbarsManager_ToolClick);
            }
            this.Load -= new EventHandler(CADDocumentBase_Load);
            
            base.Dispose(disposing);
        }
        #endregion

    }
}
