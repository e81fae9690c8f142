namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A 3D CAD document as the display, pick controls and features see it.</summary>
    public interface ICADDocument : IDocument
    {
        IEntityTree GetDocumentTree();
        void SetPickFilter(int pickFilter);
        void ResetPickFilter();
        bool HasTransparentEntities { get; }
        double GetDisplayConverFactor();
        CCEUNITS GetDocumentDisplayUnit();
        string GetDocumentDisplayUnitAsString();
        int GetDocumentPrecession();
        Box3D GetDocumentBoundingBox();
        int ModelNumber { get; set; }
        bool QuickViewMode { get; set; }
    }
}
