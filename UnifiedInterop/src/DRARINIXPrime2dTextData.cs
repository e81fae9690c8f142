using System;
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    /// <summary>
    /// TextBox holds TextBoxSize doubles; the polyline data is embedded inline, not referenced.
    /// </summary>
    [ComVisible(true)]
    public struct DRARINIXPrime2dTextData
    {
        // string of the text
        public USERSTRING UserData;

        // no. of coordinates in the text box
        public Int32 TextBoxSize;

        // coordinates of the text box
        public unsafe Double* TextBox;

        // font
        public Int32 Font;

        // slant of the ext
        public Double Slant;

        // orientation
        public Int32 Orient;

        //Struct  containing the polydata of text to be displayed in the drawingview
        public DRARINIXPolylineData Prime2dPolylineData;

    }
}
