using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    [ComVisible(true)]
    public enum DatumParameter
    {
        /// <summary>
        /// Values start at 1, so zero is no parameter; SetDatumParameter takes these as uint.
        /// </summary>
        Location = 0x01, Normal = 0x02, RefDirection = 0x03,

        // Further names the model tree (MelveTor) uses, values of their own.
        DATUM_BOXLEN = 1000,
        DATUM_TEXTBOXCENTRE,
        DATUM_ORIGIN,
    };
}
