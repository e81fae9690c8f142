using System;
using System.IO;
using System.Xml;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// The user's settings file (UI.cfg): an XML document under the user's application data folder
    /// holding the proxy settings (Proxy_Settings), the common settings (Common_Settings) and the
    /// mapped folders (Mapped_Folders_List).
    /// </summary>
    public static partial class DRARINIXSettings
    {
        private const string RootName = "DRARINIX_Settings";

        /// <summary>Full path of the settings file.</summary>
        public static string GetUICFGpath()
        {
            return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DRARINIX"), "UI.cfg");
        }

        /// <summary>The settings file, or a new empty one when it does not exist yet.</summary>
        internal static XmlDocument LoadDocument()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            string path = GetUICFGpath();
            if (File.Exists(path))
                doc.Load(path);
            else
                doc.AppendChild(doc.CreateElement(RootName));
            return doc;
        }

        internal static void SaveDocument(XmlDocument doc)
        {
            string path = GetUICFGpath();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            doc.Save(path);
        }

        /// <summary>Sets the text of a section's value, adding the value where the section lacks it.</summary>
        internal static void Write(XmlNode settings, string name, string value)
        {
            XmlNode node = settings.SelectSingleNode(name);
            if (node == null)
                node = settings.AppendChild(settings.OwnerDocument.CreateElement(name));
            node.InnerText = value ?? "";
        }

        /// <summary>How the program reaches the internet: directly or through a proxy server.</summary>
        public static class ProxySettings
        {
            public static bool IsProxyServer;
            public static string ProxyAddress = "";
            public static string Proxyport = "";
            public static string ProxyUserName = "";
            public static string ProxyPassword = "";
            public static string ProxyDomain = "";
            public static bool UseWindowsAuth;

            static ProxySettings()
            {
                LoadSettings();
            }

            /// <summary>
            /// Reads Proxy_Settings from the settings file; absent values keep their defaults. A file
            /// without them (none before the program's first start) gets the defaults written.
            /// </summary>
            public static void LoadSettings()
            {
                XmlNode settings = LoadDocument().DocumentElement.SelectSingleNode("Proxy_Settings");
                if (settings == null)
                {
                    SaveSettings();
                    return;
                }
                IsProxyServer = Read(settings, "IsProxyServer", "No") == "Yes";
                ProxyAddress = Read(settings, "ProxyAddress", "");
                Proxyport = Read(settings, "ProxyPort", "");
                ProxyUserName = Read(settings, "ProxyUserName", "");
                ProxyPassword = Read(settings, "ProxyPassword", "");
                ProxyDomain = Read(settings, "ProxyDomain", "");
                UseWindowsAuth = Read(settings, "UseWindowsAuthentication", "No") == "Yes";
            }

            /// <summary>Writes the values to Proxy_Settings of the settings file, creating the file when needed.</summary>
            public static void SaveSettings()
            {
                XmlDocument doc = LoadDocument();
                XmlNode settings = doc.DocumentElement.SelectSingleNode("Proxy_Settings");
                if (settings == null)
                    settings = doc.DocumentElement.AppendChild(doc.CreateElement("Proxy_Settings"));
                Write(settings, "IsProxyServer", IsProxyServer ? "Yes" : "No");
                Write(settings, "ProxyAddress", ProxyAddress);
                Write(settings, "ProxyPort", Proxyport);
                Write(settings, "ProxyUserName", ProxyUserName);
                Write(settings, "ProxyPassword", ProxyPassword);
                Write(settings, "ProxyDomain", ProxyDomain);
                Write(settings, "UseWindowsAuthentication", UseWindowsAuth ? "Yes" : "No");
                SaveDocument(doc);
            }

            private static string Read(XmlNode settings, string name, string fallback)
            {
                XmlNode node = settings.SelectSingleNode(name);
                return node == null ? fallback : node.InnerText;
            }
        }
    }
}
