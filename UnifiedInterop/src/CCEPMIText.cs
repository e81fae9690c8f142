using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    /// <summary>
    /// Flag fields use 0 and 1 as Int32 so the layout stays fixed-size for native code.
    /// </summary>
    [ComVisible(true)]
    public struct CCEPMIText
    {
        // Text font
        public Int32 DRARINIX_PMIText_Font;

        // Text Size
        public Double DRARINIX_PMIText_Size;

        // Whether Text is underlined
        // 0 = false, 1 = true
        public Int32 DRARINIX_PMIText_IsUnderlined;

        // Whether text is in bold
        // 0 = false, 1 = true
        public Int32 DRARINIX_PMIText_IsBold;

        // Whether text is inclined
        // 0 = false, 1 = true
        public Int32 DRARINIX_PMIText_IsInclined;

        // string of the text
        public USERSTRING DRARINIX_PMIText_UserDataCollection;

        // font name
        public USERSTRING DRARINIX_PMIText_FontName;
    }
}
