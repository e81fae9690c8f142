using System;
using System.Runtime.InteropServices;
using System.Security;

namespace UnifiedInterop
{
    /// <summary>
    /// The line count sizes CCEPMIText_DataInLineCollection; the location and direction fields
    /// point to coordinate arrays owned elsewhere.
    /// </summary>
    [ComVisible(true)]
    public struct CCEPMITextData
    {
       
        //Text Character Size
        public Double CCEPMIText_CharSize;

        //Text Character Height
        public Double CCEPMIText_CharHeight;

        //Distance between 2 lines
        public Double CCEPMIText_LineSpacing;

        // Text Frame Shape Type
        public DRARINIX_CALLOUT_TYPE DRARINIX_PMIText_CalloutType;

        // Modifer’s position with respect to text frame 
        public DRARINIX_CALLOUT_POSITION DRARINIX_PMIText_CalloutPosition;

        // No of the text lines
        public Int32 CCEPMIText_NoLInes;

        //An array of structures each containing a text string and corresponding attributes
        public unsafe CCEPMITextInLine* CCEPMIText_DataInLineCollection;

        // Anchor point position
        public unsafe Double* DRARINIX_PMIText_Location;

        // Normal vector of text frame
        public unsafe Double* DRARINIX_PMIText_Direction;
    }
}
