using System;
using System.Collections.Generic;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.OpenGL;
using System.Drawing;


namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Font handler class
    /// </summary>
    public partial class DRARINIXFontHandler : IEsFont
    {

      #region "Members"

        /// <summary>
        /// The text to display
        /// </summary>
        string m_sDisplayString;

        /// <summary>
        /// Type of font
        /// </summary>
        string m_sFontType;

        /// <summary>
        /// Size of font
        /// </summary>
        double m_dFontSize;

        /// <summary>
        /// State of font
        /// </summary>
        bool m_bIsUnderlined;

        /// <summary>
        /// Current font style
        /// </summary>
        System.Drawing.FontStyle m_eFontStyle;

        /// <summary>
        /// Current display color
        /// </summary>
        float[] m_fDisplayColor;

        /// <summary>
        /// index of the first display list for 3D Text
        /// </summary>
        int m_3DTextListBase;

        /// <summary>
        /// Store the current DC
        /// </summary>
        int m_iCurrentDC = -1;
        
        /// <summary>
        /// The Glyph handler
        /// </summary>
        static wgl.GLYPHMETRICSFLOAT[] m_glypFloat;

        /// <summary>
        /// Unit Conversion Factor
        /// </summary>
        double m_dConvertFact;


      #endregion

      #region "Constructors"

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DRARINIXFontHandler ()
        {
            // Set the Text Properties
            m_sFontType = "Courier New";
            // Font size is in millimetres here, and m_dConvertFact of 1000 turns it into model
            // units. For example, 3.5 / 1000 = 0.0035.
            m_dFontSize = 3.5;
            m_bIsUnderlined = false;
            m_sDisplayString = string.Empty;
            m_eFontStyle = System.Drawing.FontStyle.Bold;
            m_iCurrentDC = -1;
            
            // create glyph display lists, one for each character

            if (m_3DTextListBase == 0)
              m_3DTextListBase = UniqueIDGenerator.GetUniqueTags (256);


            // For DRARINIX no need to do unit conversions when displaying
            // DRARINIX ALWAYS uses meters
            // 1000 used because the method used reads as though the displays use mm.
            m_dConvertFact = 1000;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="FontType"></param>
        /// <param name="FontSize"></param>
        /// <param name="FontStyle"></param>
        /// <param name="IsUnderLined"></param>
        public DRARINIXFontHandler(string FontType, double FontSize,
            System.Drawing.FontStyle FontStyle, bool IsUnderLined)
        {
            // Set the Text Properties
            if (FontType != null)
                m_sFontType = FontType;
            else
                m_sFontType = null;

            // A zero or negative size falls back to 0.003. A size of zero would make the glyph
            // scale in StartFontDisplay zero as well.
            if (FontSize > 0.0)
                m_dFontSize = FontSize;
            else
                m_dFontSize = 0.003;

            m_bIsUnderlined = IsUnderLined;
            m_sDisplayString = string.Empty;
            m_eFontStyle = FontStyle;

            // create glyph display lists, one for each character
            if (m_3DTextListBase == 0)
                m_3DTextListBase = UniqueIDGenerator.GetUniqueTags(256);

            // For DRARINIX no need to do unit conversions when displaying
            // DRARINIX ALWAYS uses meters
            // 1000 used because the method used reads as though the displays use mm.
            m_dConvertFact = 1000;
        }

        #endregion

        #region IEsFont

        /// <summary>
        /// Returns the font name
        /// </summary>
        public string FONTNAME
        {
            get
            {
                return m_sFontType;
            }
        }
        /// <summary>
        /// Set  display string
        /// </summary>
        /// <param name="DisplayString"> display string</param>
        public void SetDisplayText(string DisplayString)
        {
            // Any string, null included, replaces the current one. A null display string is not
            // equal to string.Empty, so StartFontDisplay would try to draw it.
            if (m_sDisplayString != null)
                m_sDisplayString = null;

            m_sDisplayString = DisplayString;
        }

        /// <summary>
        /// Sets the current device context to use in generating Bitmap fonts
        /// </summary>
        /// <param name="currentDC">The current device context to use</param>
        public void SetCurrentDC(int currentDC)
        {
            // The DC has to be stored before Create3DFontListBase, which selects the font into it
            // and builds the outline lists from it.
            m_iCurrentDC = currentDC;

            // Create the required font lists once we have been told the device context
            Create3DFontListBase();
        }

        /// <summary>
        /// Set Font and ist attributes
        /// This method is deprecated
        /// </summary>
        /// <param name="FontType">Type </param>
        /// <param name="FontSize"> </param>
        /// <param name="FontStyle"> </param>
        /// <param name="IsUnderLined"> true or false</param>
        public void SetFontDetail(string FontType, double FontSize,
            System.Drawing.FontStyle FontStyle, int IsUnderLined)
        {
            if (FontType != null)
                m_sFontType = FontType;

            // The size can only grow through this method. A smaller FontSize is ignored.
            if (FontSize > m_dFontSize)
                m_dFontSize = FontSize;

            // Only the value 1 turns underlining on. No value passed here turns it off again.
            if (IsUnderLined == 1)
                m_bIsUnderlined = true;

            m_eFontStyle = FontStyle;

        }
        
        /// <summary>
        /// Display the text
        /// Method has reliance on caller to handle certain 3d graphic attributes
        /// Method returns the size of the string produced
        /// </summary>
        public double StartFontDisplay()
        {
            // A null or empty string skips drawing and returns -1.
            if (!string.IsNullOrEmpty(m_sDisplayString))
            {
                if (m_fDisplayColor != null)
                    OpenGL.gl.Color4f(m_fDisplayColor[0], m_fDisplayColor[1],
                        m_fDisplayColor[2], m_fDisplayColor[3]);

                // Calculate the font size in units of the Render context model space
                double size = m_dFontSize/m_dConvertFact;

                // Scale is twice the converted size. For example, 3.5 mm / 1000 * 2 = 0.007 per
                // glyph unit.
                OpenGL.gl.Scalef((float)(size*2), (float)(size*2), (float)(size*2));//convert to units
                // List base plus a character code picks that character's display list, because the
                // lists were built for codes 0 to 255 starting at this base.
                OpenGL.gl.ListBase(m_3DTextListBase);
                // Culling is off while the glyphs are drawn and turned back on after, so the
                // caller's cull state is assumed to be enabled.
                OpenGL.gl.Disable(gl.CULL_FACE);

                // get the string length in for use by EnSuite
                double dLen = this.GlStringLength(m_sDisplayString);

                // Each char is sent as an unsigned byte index, so only codes 0 to 255 map to a
                // built list.
                OpenGL.gl.CallLists(m_sDisplayString.Length, gl.UNSIGNED_BYTE, m_sDisplayString);
                OpenGL.gl.Enable(gl.CULL_FACE);

                // reset scaling factor
                OpenGL.gl.Scalef((float)(1.0/(size*2)), (float)(1.0/(size*2)), (float)(1.0/(size*2)));

                // return glyph string length
                return dLen;
            }

            // -1 tells the caller that nothing was drawn. GlStringLength returns 0 in that case
            // instead.
            return -1;
        }

        /// <summary>
        /// Sets the unit conversion factor
        /// </summary>
        /// <param name="ConvertionFact"></param>
        public void SetUnitConversionFactor(double ConvertionFact)
        {
            m_dConvertFact = ConvertionFact;
        }

        /// <summary>
        /// Returns the length of the input string as it is in the current state
        /// </summary>
        /// <param name="Text">Input string</param>
        /// <returns>Length</returns>
        public double GlStringLength(string Text)
        {

            // The length stays 0 until SetCurrentDC has filled m_glypFloat. The array is static,
            // so the last handler to build it sets the metrics for every instance.
            double dLen = 0.0;

            if (Text != null && m_glypFloat != null)
            {
                for (int i = 0; i < Text.Length; i++)
                {
                    // Characters above 255 have no glyph metrics and add nothing to the length,
                    // which keeps the index inside the 256-entry array.
                    if ((int)Text[i] <= 255)
                        dLen += m_glypFloat[(int)Text[i]].gmfCellIncX * (m_dFontSize/ m_dConvertFact) * 2;
                }
            }

            return dLen;
        }

        #endregion

        #region "Private Supporting Methods"

        /// <summary>
        ///Generates the Glyph Metric List
        /// </summary>
        /// <returns>True if successful</returns>
        private bool Create3DFontListBase()
        {

            // name string
            string RealName = null;

            // name is already stored, but can get it direct from the font
            RealName = m_sFontType;

            // A null font name falls back to bold Courier New, the same default the parameterless
            // constructor uses.
            if (m_sFontType != null)
            {
                RealName = TruncateAbsoluteFontName(m_sFontType);
            }
            else
            {
                RealName = "Courier New";
                m_eFontStyle = FontStyle.Bold;
            }

            Font font = null;

            try
            {
                // The Font constructor can throw for a bad name or size. The retry keeps the
                // requested size and style, so a bad size would throw again outside the catch.
                font = new Font(RealName, (float)m_dFontSize, m_eFontStyle, GraphicsUnit.Millimeter);
            }
            catch
            {
                RealName = "Courier New";
                font = new Font(RealName, (float)m_dFontSize, m_eFontStyle, GraphicsUnit.Millimeter);

            }



            // There are 256 entries, one per character code 0 to 255, to match the range passed to
            // UseFontOutlines.
            m_glypFloat = new wgl.GLYPHMETRICSFLOAT[256];

            Windows.SelectObject(m_iCurrentDC, font.ToHfont());

            // This builds polygon outline lists for codes 0 to 255 at m_3DTextListBase with
            // deviation 0 and extrusion 0. It also fills m_glypFloat with each glyph's advance.
            return wgl.UseFontOutlines((System.IntPtr)m_iCurrentDC, 0, 255, m_3DTextListBase, 0.0f, 0.0f,
                            (int)(wgl.WGL_FONT_POLYGONS), m_glypFloat);

        }

        /// <summary>
        /// Some font names are stored with language details included, eg
        /// "Arial (TrueType), Western" this method truncates that to simply "Arial"
        /// so that the correct font can be loaded
        /// </summary>
        /// <returns>Truncated name</returns>
        private string TruncateAbsoluteFontName(string FontName)
        {
            string TrunCated = string.Copy(FontName);

            if (TrunCated.Contains("(TrueType)"))
            {
                // The version with a leading space is tried first, so "Arial (TrueType), Western"
                // becomes "Arial" with no trailing space.
                int posn = TrunCated.IndexOf(" (TrueType)");
                
                if(posn == -1)
                posn = TrunCated.IndexOf("(TrueType)");
                // Remove(posn) drops everything from the marker onward, including any language
                // suffix after it.
                TrunCated = TrunCated.Remove(posn);
                TrunCated.Trim(new char[]{' '});
                return TrunCated;
            }
            else
            {
                return TrunCated;
            }
        }



        /// <summary>
        /// Deletes the lists allocated by Create3DFontListBase() and frees 
        /// everything else. 
        /// </summary>
        public void EndFontDisplay()
        {
            // The lists are deleted only if the base name is still a list. All 256 names from the
            // base onward are freed together.
            if (OpenGL.gl.IsList((uint)m_3DTextListBase))
                OpenGL.gl.DeleteLists((uint)m_3DTextListBase, 256);

            m_fDisplayColor = null;
            m_sFontType = null;
            m_sDisplayString = null;
            m_glypFloat = null;
        }

        /// <summary>
        /// Sets the display color
        /// </summary>
        public void SetDisplayColor(float[] DisplayColor)
        {
            // input color MUST be rgba
            if (DisplayColor == null)
                return;

            if (m_fDisplayColor != null)
                m_fDisplayColor = null;

            // The colour is copied, so later changes to the caller's array have no effect.
            // StartFontDisplay reads four elements, so the input must have at least four.
            m_fDisplayColor = new float[DisplayColor.Length];

            for (int i = 0; i < DisplayColor.Length; i++)
            {
                m_fDisplayColor[i] = DisplayColor[i];
            }

        }

        #endregion
    }
}
