namespace COMSupport
{
    /// <summary>The internet settings the licensing client connects with; m_strFlag "0" means through the proxy.</summary>
    public struct ProxySettings
    {
        public string m_strFlag;
        public string m_strProxyServer;
        public string m_strProxyPort;
        public string m_strProxyUser;
        public string m_strProxyPassword;
        public string m_strProxyDomain;
        public bool m_UseWindowsAuthentication;
    }
}
