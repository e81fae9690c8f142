using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Base of the documents shown from a file: the source file, its type and sub type, and the
    /// feature tools started from the ribbon (created from their assembly and type name).
    /// </summary>
    public class FormatDocumentBase : DocumentBase
    {
        private string m_sourceFileName;

        public FormatDocumentBase()
        {
        }

        public FormatDocumentBase(string sourceFileName, DOCUMENTSTATE documentState)
            : base(sourceFileName, documentState)
        {
            m_sourceFileName = sourceFileName;
        }

        public FormatDocumentBase(string sourceFileName, DOCUMENTSTATE documentState, string fileType)
            : this(sourceFileName, documentState)
        {
            FileType = fileType;
        }

        public string SourceFileName
        {
            get { return m_sourceFileName; }
            set { m_sourceFileName = value; }
        }

        /// <summary>The source system or format of the file (e.g. "ES3D", "PARASOLID").</summary>
        public string FileType { get; set; }

        public CADDOCSUBTYPE CADDOCUMENTSUBTYPE { get; set; }

        /// <summary>
        /// Starts the feature typeName from the assembly assemblyDll for the ribbon tool: any active
        /// feature is ended, the new one is joined to this document, and its panel and sub toolbar
        /// are shown.
        /// </summary>
        public void ProcessFeature(string assemblyDll, string typeName, ToolBase tool, object[] parameters)
        {
            if (ActiveFeature != null)
            {
                ActiveFeature.End();
                SetFeature(null);
            }
            IFeatureUI feature = ApplicationFeature.CreateFeature(assemblyDll, typeName, parameters);
            if (feature == null)
                return;
            FeatureTool = tool;
            feature.Document = this as IDocument;
            feature.Initialize();
            SetFeature(feature);
            if (ActiveFeature == null)
                return;
            if (feature.ShowSubToolbar())
                ProcessFeatureSubToolbar(tool);
            else
                ProcessFeatureWithoutSubToolbar(tool);
            ShowFeature();
        }

        /// <summary>Shows the active feature's sub toolbar for the tool that started it.</summary>
        public virtual void ProcessFeatureSubToolbar(ToolBase tool)
        {
        }

        /// <summary>Starts the active feature on the tool's own option when it has no sub toolbar.</summary>
        public virtual void ProcessFeatureWithoutSubToolbar(ToolBase tool)
        {
            if (tool != null)
            {
                SetFeatureTitleAndImage(tool.Key);
                ActiveFeature.SetSubOption(tool.Key, true);
            }
        }

        /// <summary>Asks where to save the document (mode is the dialog's title); null when cancelled.</summary>
        protected string DisplaySaveAsDialog(string mode, short documentType)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                string extension = Path.GetExtension(SourceFileName);
                dialog.Title = mode;
                dialog.FileName = Path.GetFileName(SourceFileName);
                dialog.Filter = string.IsNullOrEmpty(extension) ? "All Files (*.*)|*.*" : "*" + extension + "|*" + extension;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        protected virtual void SetFeatureTitleAndImage(string featureName)
        {
        }

        /// <summary>Saves the document's files under the names given; the document types write their own format.</summary>
        public virtual void SaveFiles(ArrayList selectedFiles, ArrayList templateFiles)
        {
        }

        /// <summary>Brings the parent document up to date with this one; false when there is nothing to update.</summary>
        public virtual bool UpdateParentDocument()
        {
            return false;
        }

        public virtual void UpdateActiveFeatureWindow(bool isLive)
        {
        }

        public virtual IDisplayControlBase GetDisplayControl()
        {
            return null;
        }

        public virtual void FileProperties()
        {
        }
    }
}
