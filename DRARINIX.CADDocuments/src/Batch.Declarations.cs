/*
 * Declares the batch CAD translation document's shared types: delegate signatures that take a list
 * item along with progress values or a color and status text, the wizard stage and output format
 * enums, and a checkbox data filter. It also implements IDocument explicitly by forwarding each
 * member straight to the DocumentBase implementation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
//DRARINIX Libraries
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;

namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// This class allow to translate CAD Files in batch.
    /// </summary>
    public partial class Batch : DocumentBase, IDocument, ICCEProgressDialog, IUIElementCreationFilter
    {
        /// <summary>
        /// Current number of process running in parallel.
        /// </summary>
        static int processListCount = 1;
        #region CheckEditorDataFilter

        /// <summary>
        /// CheckBox data filter.
        /// </summary>
        private class CheckEditorDataFilter : IEditorDataFilter
        {
            /// <summary>
            /// Converts the value.
            /// </summary>
            /// <param name="args">The <see cref="EditorDataFilterConvertArgs"/> instance containing the event data.</param>
            object IEditorDataFilter.Convert(EditorDataFilterConvertArgs args)
            {
                // The filter ignores its arguments and converts every value to null.
                return null;
            }
        }
        #endregion

        /// <summary>
        /// This and the delegates below fix the signatures for calls that pass the ListViewItem of
        /// the file being updated.
        /// </summary>
        private delegate void AddProgressBarDelegate(System.Windows.Forms.ListViewItem Item);

        private delegate string GetTranslationResultDelegate(System.Windows.Forms.ListViewItem Item);

        /// <summary>The wizard's pages, by tab index: input, status (files and outputs), summary (translation).</summary>
        private enum WizardStages
        {
            Input = 0,
            Status = 1,
            Summary = 2,
            /// <summary>
            /// Action takes 3, the value after Summary.
            /// </summary>
            Action = 3
        }

        internal enum OUTPUTFILETYPE : int
        {
            /// <summary>
            /// None is -1, so it lies outside the 0-based range used by the real formats.
            /// </summary>
            None = -1,
            PARASOLIDTEXT = 0,
            PARASOLIDBINARY = 1,
            CATIAV4MODEL = 2,
            CATIAV4EXPORT = 3,
            /// <summary>
            /// Members from here on have no explicit value and count on from 3: CATIAV5 is 4,
            /// UNIGRAPHICS 5, and so on up to DWFX at 17. Inserting or reordering a name shifts
            /// every later value.
            /// </summary>
            CATIAV5,
            UNIGRAPHICS,
            SOLIDWORKS,
            IGES,
            STEP,
            CGR,
            STLB,
            STLT,
            JTG,
            JTV,
            PDF3D,
            VDA,
            DWF,
            DWFX
        }

        private delegate void TransCompletedDelegate();

        private delegate void UpdateProgressBarDelegate(System.Windows.Forms.ListViewItem Item, int currentValue, int totalValue);

        private delegate void UpdateProgressBarInfoDelegate(System.Windows.Forms.ListViewItem Item, System.Drawing.Color color, System.String StatusText);

        #region IDocument properties

        #region IDocument
        /// <summary>
        /// Shows the <see cref="Batch"/> document.
        /// </summary>
        bool IDocument.ShowDocument()
        {
            // Because IDocument is implemented explicitly, these members are reachable only
            // through an IDocument reference, and each of them defers entirely to DocumentBase.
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

        /// <summary>
        /// Clear the document properties.
        /// </summary>
        void IDocument.ClearDocumentProperties()
        {
            base.ClearDocumentProperties();
        }

        void IDocument.RefreshDisplay()
        {
            base.RefreshDisplay();
        }

        /// <summary>
        /// Pre-processes the document.
        /// </summary>
        bool IDocument.PreProcessDocument()
        {
            return base.PreProcessDocument();
        }


        /// <summary>
        /// Gets and sets pass straight through to the base property, so the base holds the only
        /// stored value.
        /// </summary>
        bool IDocument.ShowInNewTab
        {
            get { return base.ShowInNewTab; }
            set { base.ShowInNewTab = value; }
        }
        System.String IDocument.DocumentName
        {
            get { return base.DocumentName; }
            set { base.DocumentName = value; }
        }
        bool IDocument.IsActiveTab
        {
            get { return base.IsActiveTab; }
            set { base.IsActiveTab = value; }
        }
        /// <summary>
        /// Only a getter is exposed, so IDocument callers can read the base SetProperty value but
        /// cannot replace it.
        /// </summary>
        SetDocumentProperties IDocument.SetProperty
        {
            get { return base.SetProperty; }
        }

        StoreDocumentProperties IDocument.StoreProperty
        {
            get { return base.StoreProperty; }
        }

        #endregion
        #endregion
    }
}
