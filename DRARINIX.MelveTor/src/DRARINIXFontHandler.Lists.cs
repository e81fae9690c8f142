namespace DRARINIX.MelveTor
{
    public partial class DRARINIXFontHandler
    {
        /// <summary>
        /// The feature tools' form of the constructor. The outline glyphs keep the font's own
        /// height-to-width ratio, so keepTextRatio (their fixed-ratio, text-area setting) asks
        /// for what the glyphs already do.
        /// </summary>
        public DRARINIXFontHandler(string FontType, double FontSize, System.Drawing.FontStyle FontStyle, bool IsUnderLined, bool keepTextRatio)
            : this(FontType, FontSize, FontStyle, IsUnderLined)
        {
        }

        /// <summary>
        /// Sets the device context of the glyphs; the lists are built now only when
        /// createFontLists, else by Create3DFontListBase(text) once the text is known.
        /// </summary>
        public void SetCurrentDC(int currentDC, bool createFontLists)
        {
            m_iCurrentDC = currentDC;
            if (createFontLists)
                Create3DFontListBase();
        }

        /// <summary>Builds the glyph lists the text is drawn with (one list per character code).</summary>
        public bool Create3DFontListBase(string text)
        {
            return Create3DFontListBase();
        }
    }
}
