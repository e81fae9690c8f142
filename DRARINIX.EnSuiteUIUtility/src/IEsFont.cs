namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// A font that draws text into the current OpenGL context (MelveTor's DRARINIXFontHandler
    /// implements it; GlUtility and the PMI callouts draw through it).
    /// </summary>
    public interface IEsFont
    {
        string FONTNAME { get; }
        void SetDisplayText(string DisplayString);
        void SetCurrentDC(int currentDC);
        void SetFontDetail(string FontType, double FontSize, System.Drawing.FontStyle FontStyle, int IsUnderLined);
        double StartFontDisplay();
        void EndFontDisplay();
        void SetUnitConversionFactor(double ConvertionFact);
        double GlStringLength(string Text);
    }
}
