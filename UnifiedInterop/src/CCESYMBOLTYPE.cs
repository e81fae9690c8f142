using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    // CCESYMBOLTYPE
    // - the kind of one entry of a USERSTRING (SymbolString.CharType): CCESYMBOL (0) a PMI symbol
    //   whose Character holds a CCESYMBOL value, 1 a plain character (the symbol strings the
    //   callers build mark plain text '1', e.g. "11111" for "Arial").
    [ComVisible(true)]
    public enum CCESYMBOLTYPE
    {
        CCESYMBOL = 0
    };
}
