namespace CydaLin
{
    /// <summary>An installed component found in the update server's master list.</summary>
    internal struct SUpdateDetails
    {
        public string m_ComponentName;
        public string m_strDownloadURL;
        public string m_ProductID;
    }
}
