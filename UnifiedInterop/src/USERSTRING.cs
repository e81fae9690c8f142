using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    /// <summary>
    /// USERSTRING
    /// 
    /// A PMI text as the translator hands it over: Length symbols at StringData, each a character
    /// code and its type (plain character or symbol). The translator owns the buffer.
    /// </summary>
    [ComVisible(true)]
    public struct USERSTRING
    {
        public ushort Length;
        public unsafe SymbolString* StringData;
    }
}
