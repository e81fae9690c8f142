/*
 * Defines two interop string types, each held as an array of (CharType, Character) pairs.
 * ESSymbolString is one 16-bit pair and ESUSERSTRING is a length plus a pointer to a block of such
 * pairs in unmanaged memory. Every ESUSERSTRING constructor and copy method allocates its own
 * block with Marshal.AllocHGlobal, and the string owns that block until Release frees it. Clone2
 * on either type converts to the matching UnifiedInterop type. A CharType equal to
 * CCESYMBOLTYPE.CCESYMBOL marks the pair's Character as a CCESYMBOL code rather than a text
 * character.
 */
using System;
using System.Runtime.InteropServices;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Sequential layout with 4-byte packing fixes the order of the two ushort fields for
    /// marshalling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
    public struct ESSymbolString
    {
        public ushort CharType;
        public ushort Character;

        public ESSymbolString(ushort charType, ushort ch)
        {
            this.CharType = charType;
            this.Character = ch;
        }

        /// <summary>
        /// Zeroes only this value. Because the struct is copied by value, other copies keep their
        /// fields.
        /// </summary>
        internal void Release()
        {
            this.CharType = 0;
            this.Character = 0;
        }

        internal ESSymbolString GetTransformed(double[,] MatrixValue, double UnitConversion)
        {
            ESSymbolString temp = new ESSymbolString();
            temp.Character = this.Character;
            temp.CharType = this.CharType;
            return temp;
        }

        /// <summary>
        /// Gives a field-by-field copy of the same pair.
        /// </summary>
        internal ESSymbolString Clone()
        {
            ESSymbolString temp = new ESSymbolString();
            temp.Character = this.Character;
            temp.CharType = this.CharType;
            return temp;
        }

        /// <summary>
        /// Copies the pair into the UnifiedInterop representation, field for field.
        /// </summary>
        internal UnifiedInterop.SymbolString Clone2()
        {
            UnifiedInterop.SymbolString temp = new UnifiedInterop.SymbolString();
            temp.Character = this.Character;
            temp.CharType = this.CharType;
            return temp;
        }
    }


    /// <summary>
    /// The pointer field makes this a handle to unmanaged memory. Copies of the struct share the
    /// same StringData block, so only one of them may call Release.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
    public struct ESUSERSTRING
    {
        public ushort Length;
        public unsafe ESSymbolString* StringData;

        public unsafe ESUSERSTRING(ushort length, ESSymbolString* symbolString)
        {
            this.Length = length;

            // Allocates Length pairs and copies them one by one from the caller's buffer. The
            // caller keeps ownership of its own buffer.
            this.StringData = (ESSymbolString*)Marshal.AllocHGlobal(
            sizeof(ESSymbolString) * Length).ToPointer();
            for (int i = 0; i < Length; i++)
            {
                StringData[i] = symbolString[i];
            }
        }

        public unsafe ESUSERSTRING(ushort length, UnifiedInterop.SymbolString* symbolString)
        {
            this.Length = length;

            this.StringData = (ESSymbolString*)Marshal.AllocHGlobal(
            sizeof(ESSymbolString) * Length).ToPointer();
            for (int i = 0; i < Length; i++)
            {
                // Each field is narrowed to ushort by the cast as it is copied from the
                // UnifiedInterop pair.
                StringData[i].Character = (ushort)symbolString[i].Character;
                StringData[i].CharType = (ushort)symbolString[i].CharType;
            }
        }

        public unsafe ESUSERSTRING(ushort length, ushort Character, ushort CharType)
        {
            this.Length = length;

            this.StringData = (ESSymbolString*)Marshal.AllocHGlobal(
            sizeof(ESSymbolString) * Length).ToPointer();
            for (int i = 0; i < Length; i++)
            {
                StringData[i].Character = Character;
                StringData[i].CharType = CharType;
            }
        }

        /// <summary>
        /// UserSymbol decides the CharType of each position and its length becomes Length. For
        /// example, UserSymbol "010" with UserData "AbC" gives CharTypes 0,1,0 and the characters
        /// 'A','b','C'. ToSymbolArray turns this back into "010" and ToString back into "AbC".
        /// </summary>
        public unsafe ESUSERSTRING(string UserData, string UserSymbol)
        {
            this.Length = (ushort)UserSymbol.Length;
            this.StringData = (ESSymbolString*)Marshal.AllocHGlobal(
            sizeof(UnifiedInterop.SymbolString) * Length).ToPointer();

            for (int i = 0; i < Length; i++)
            {
                if (Convert.ToUInt16(UserSymbol[i]) == Convert.ToUInt16('0'))
                {
                    StringData[i].CharType = (ushort)0;
                    if (!string.IsNullOrEmpty(UserData))
                        StringData[i].Character = Convert.ToUInt16(UserData[i]);
                }
                else
                {
                    StringData[i].CharType = (ushort)1;
                    if (!string.IsNullOrEmpty(UserData))
                        StringData[i].Character = (ushort)UserData[i];
                }
            }
        }

        public unsafe string ToString()
        {
            string strData = null;
            // strData starts as null, so an empty string (Length 0) returns null rather than "".
            for (int i = 0; i < Length; i++)
            {
                strData = strData + Convert.ToChar(StringData[i].Character);
            }
            return strData;
        }

        public unsafe string ToSymbolArray()
        {
            string strSymbol = null;
            for (int i = 0; i < Length; i++)
            {
                strSymbol += (StringData[i].CharType).ToString();
            }
            return strSymbol;
        }

        /// <summary>
        /// Covers the half-open range from StartIndex up to but not including EndIndex. For
        /// example, GetString(1, 3) on "Hello" gives "el". If EndIndex exceeds Length, or
        /// StartIndex is not below EndIndex, the result is null.
        /// </summary>
        public unsafe string GetString(int StartIndex, int EndIndex)
        {
            string strData = null;

            if (EndIndex <= Length)
            {
                for (int i = StartIndex; i < EndIndex; i++)
                {
                    strData = strData + Convert.ToChar(StringData[i].Character);
                }
            }
            return strData;
        }

        #region for DRARINIX Symbols

        public unsafe int GetSymbolCount()
        {
            int count = 0;
            for (int i = 0; i < Length; i++)
            {
                if (StringData[i].CharType == (int)UnifiedInterop.CCESYMBOLTYPE.CCESYMBOL)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// SymbolIndex is 1-based among symbol entries only; 0 or an index past the last symbol
        /// returns DRARINIX_INVALID.
        /// </summary>
        public unsafe UnifiedInterop.CCESYMBOL GetSymbolByIndex(int SymbolIndex)
        {
            // byIndex counts only the symbol entries. For CharTypes [symbol, text, symbol], index
            // 2 returns the Character at array position 2.
            int byIndex = 0;
            for (int i = 0; i < Length; i++)
            {
                if (StringData[i].CharType == (int)UnifiedInterop.CCESYMBOLTYPE.CCESYMBOL)
                {
                    byIndex++;
                    if (byIndex == SymbolIndex)
                    {
                        return (UnifiedInterop.CCESYMBOL)StringData[i].Character;
                    }
                }
            }
            return UnifiedInterop.CCESYMBOL.DRARINIX_INVALID;
        }

        public unsafe int GetSymbolPosition(int SymbolIndex, UnifiedInterop.CCESYMBOL Symbol)
        {
            // Finds the SymbolIndex-th symbol entry, using the same counting as GetSymbolByIndex.
            // It returns that entry's array position only if its code equals Symbol. For [text,
            // symbol X], GetSymbolPosition(1, X) returns 1, and any other symbol or index returns
            // -1.
            int byIndex = 0;
            for (int i = 0; i < Length; i++)
            {
                if (StringData[i].CharType == (int)UnifiedInterop.CCESYMBOLTYPE.CCESYMBOL)
                {
                    byIndex++;
                    if (byIndex == SymbolIndex)
                    {
                        if (StringData[i].Character == (int)Symbol)
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }
        #endregion

        /// <summary>
        /// Setting the pointer to null after freeing makes a second Release on this same value do
        /// nothing.
        /// </summary>
        internal unsafe void Release()
        {
            Length = 0;
            if (StringData != null)
            {
                Marshal.FreeHGlobal((IntPtr)StringData);
                StringData = (ESSymbolString*)null;
            }
        }

        internal unsafe ESUSERSTRING GetTransformed(double[,] MatrixValue, double UnitConversion)
        {

            // The result gets a newly allocated block of its own, so it must be released
            // separately from this string.
            ESUSERSTRING UserStringProp = new ESUSERSTRING();
            UserStringProp.Length = this.Length;
            UserStringProp.StringData = (ESSymbolString*)Marshal.AllocHGlobal(sizeof(UnifiedInterop.SymbolString) * this.Length).ToPointer();

            for (int i = 0; i < this.Length; i++)
            {
                UserStringProp.StringData[i] = this.StringData[i].GetTransformed(MatrixValue, UnitConversion);
            }

            return UserStringProp;

        }

        internal unsafe ESUSERSTRING Clone()
        {

            ESUSERSTRING UserStringProp = new ESUSERSTRING();
            UserStringProp.Length = this.Length;
            // A deep copy: the clone owns a separate block, so releasing either string leaves the
            // other valid.
            UserStringProp.StringData = (ESSymbolString*)Marshal.AllocHGlobal(sizeof(UnifiedInterop.SymbolString) * this.Length).ToPointer();

            for (int i = 0; i < this.Length; i++)
            {
                UserStringProp.StringData[i] = this.StringData[i].Clone();
            }

            return UserStringProp;

        }

        public unsafe UnifiedInterop.USERSTRING Clone2()
        {

            UnifiedInterop.USERSTRING UserStringProp = new UnifiedInterop.USERSTRING();
            UserStringProp.Length = this.Length;
            // The returned USERSTRING points to unmanaged memory allocated here, and the caller
            // becomes responsible for freeing it.
            UserStringProp.StringData = (UnifiedInterop.SymbolString*)Marshal.AllocHGlobal(sizeof(UnifiedInterop.SymbolString) * this.Length).ToPointer();

            for (int i = 0; i < this.Length; i++)
            {
                UserStringProp.StringData[i] = this.StringData[i].Clone2();
            }

            return UserStringProp;

        }
    }

}
