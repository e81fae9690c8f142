using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    /// <summary>
    /// SymbolString
    /// 
    /// List of all types of characters used to specify base/presentable PMI symbols: vector, sareas
    /// </summary>
    [ComVisible(true)]
    public struct SymbolString
    {
        /// <summary>
        /// Both fields are plain ints, so a symbol is a type code paired with a character code.
        /// </summary>
        public int CharType;
        public int Character;
    }
}
