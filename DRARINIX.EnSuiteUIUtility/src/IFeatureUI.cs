namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A feature tool hosted by a document: its panel buttons, sub toolbar and life cycle.</summary>
    public interface IFeatureUI
    {
        IDocument Document { get; set; }
        void Initialize();
        void End();
        string GetFeatureName();
        string GetFeatureType();
        string GetDisplayTitle();
        string GetSubToolbar();
        bool ShowSubToolbar();
        bool IsSubToolbarMultiSelect();
        void SetSubOption(string subOption, bool checkedState);
        bool IsTreeFeatureTool();
        bool HasUI();
        bool IsFeatureUIDocked();
        int GetFeatureUIHeight();
        int ValidateInput();
        void OkButtonClicked();
        void CancelButtonClicked();
        void HelpButtonClicked();
        /// <summary>Draws the feature's own graphics into the display.</summary>
        void ReDraw();
    }
}
