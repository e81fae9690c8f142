using System.Collections;
using System.Windows.Forms;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Base of the feature tools: the panel a document docks while the tool runs. It answers the
    /// document's questions about the tool with the plain defaults the tools override.
    /// </summary>
    public partial class FeatureBase : UserControl
    {
        private Hashtable m_featureSubOption = new Hashtable();

        /// <summary>The document the feature works on.</summary>
        public IDocument Document { get; set; }

        /// <summary>The tool's sub options (sub-toolbar keys) and whether each is checked at start.</summary>
        public Hashtable FeatureSubOption
        {
            get { return m_featureSubOption; }
            set { m_featureSubOption = value; }
        }

        public virtual void Initialize()
        {
        }

        public virtual void End()
        {
        }

        public virtual string GetFeatureName()
        {
            return this.Name;
        }

        public virtual string GetFeatureType()
        {
            return GetType().Name;
        }

        public virtual string GetDisplayTitle()
        {
            return GetFeatureName();
        }

        public virtual string GetSubToolbar()
        {
            return null;
        }

        /// <summary>A tool that names a sub toolbar has it shown by its document.</summary>
        public virtual bool ShowSubToolbar()
        {
            IFeatureUI feature = this as IFeatureUI;
            return !string.IsNullOrEmpty(feature != null ? feature.GetSubToolbar() : GetSubToolbar());
        }

        public virtual bool IsSubToolbarMultiSelect()
        {
            return false;
        }

        public virtual void SetSubOption(string subOption, bool checkedState)
        {
            if (subOption != null && m_featureSubOption != null && m_featureSubOption.ContainsKey(subOption))
                m_featureSubOption[subOption] = checkedState;
        }

        public virtual bool IsTreeFeatureTool()
        {
            return false;
        }

        public virtual bool HasUI()
        {
            return true;
        }

        /// <summary>A tool that gives its UI a height is shown in the document's floating feature window; one that gives none is docked.</summary>
        public virtual bool IsFeatureUIDocked()
        {
            IFeatureUI feature = this as IFeatureUI;
            return (feature != null ? feature.GetFeatureUIHeight() : GetFeatureUIHeight()) == 0;
        }

        public virtual int GetFeatureUIHeight()
        {
            return 0;
        }

        /// <summary>0 when the input is complete; otherwise an error code of the tool.</summary>
        public virtual int ValidateInput()
        {
            return 0;
        }

        public virtual void OkButtonClicked()
        {
        }

        public virtual void CancelButtonClicked()
        {
            End();
        }

        public virtual void HelpButtonClicked()
        {
        }

        public virtual void ReDraw()
        {
        }
    }
}
