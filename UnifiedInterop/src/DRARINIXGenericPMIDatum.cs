using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    [ComVisible(true)]
    public struct DRARINIXGenericPMIDatum
    {
        //refrence from DRARINIXGenericPMIAnnotation 
        public DRARINIXGenericPMIAnnotation DatumGeneric;




        // No of the lower tolerance text lines
        public Int32 CCEPMI_NoTextLineCollection_Lower;
        // Lower tolerance text collection
        public unsafe CCEPMITextData* CCEPMI_TextLineCollection_Lower;
        /// <summary>
        /// Pointer to a callout position value, not an inline value as in the other structs.
        /// </summary>
        public unsafe DRARINIX_CALLOUT_POSITION* DRARINIX_LeaderPosition;

    }
}
