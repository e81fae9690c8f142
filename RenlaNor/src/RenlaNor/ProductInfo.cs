namespace COMSupport
{
    /// <summary>One product as the licence module checks it; held boxed in LicenseEntryClass's ValueType fields.</summary>
    public struct ProductInfo
    {
        public string m_strProductName;
        public string m_strPrdtVersion;
        public uint m_lBuildNumber;
        public uint m_lPVcode;
        public string m_strInstallPath;
        public string m_strPrdtCode;
    }
}
