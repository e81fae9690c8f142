/*
 * COM interface with three setters for a datum node; the parameter goes in as a uint rather than
 * the DatumParameter enum.
 */
using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    [ComVisible(true)]
    [Guid("348290f4-f766-342a-90c4-ac3f9ddbc5f9")]
    public interface IDatumNode
    {
        void SetDatumParameter(uint DatumParameter_in);

        void SetEsDataSubtype(ESDATASUBTYPE ESDataType_in);
        void SetColor(DRARINIXColor DRARINIXColor_in);
    }
}
