using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    /// <summary>
    /// CCEPMIText_StringCollection holds CCEPMIText_NoString entries; a count of zero means there
    /// are no strings.
    /// </summary>
    [ComVisible(true)]
    public struct CCEPMITextInLine
    {
        // No of string-attribute combination
        public Int32 CCEPMIText_NoString;

        //An array of string attributes
        public unsafe CCEPMIText* CCEPMIText_StringCollection;
    }
}
