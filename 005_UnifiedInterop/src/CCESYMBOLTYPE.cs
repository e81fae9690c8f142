using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    // CCESYMBOLTYPE
    // - the kind of one entry of a USERSTRING (SymbolString.CharType): 0 is a plain character,
    //   CCESYMBOL a PMI symbol whose Character holds a CCESYMBOL value.
    [ComVisible(true)]
    public enum CCESYMBOLTYPE
    {
        CCESYMBOL = 1
    };
}
