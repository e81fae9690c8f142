using System;
using System.Xml;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// The application profile (the embedded AppProfiles.xml): the feature tools of the documents,
    /// by id and name, with the assembly and type that implement them and their icons.
    /// </summary>
    public class AppProfiles
    {
        public enum LOADICON
        {
            LOADICON_COMMON,
            LOADICON_RESOURCE,
            LOADICON_APPIMAGE,
            LOADICON_INFRAIMAGE
        }

        public enum ICONSIZE
        {
            ICONSIZE_SMALL,
            ICONSIZE_MEDIUM,
            ICONSIZE_LARGE
        }

        private static AppProfiles m_appProfile;
        private readonly XmlDocument m_profile;

        private AppProfiles()
        {
            m_profile = GeneralUtility.GetXMLDocument(typeof(AppProfiles).Assembly,
                GeneralUtility.GetManifestResourceName(typeof(AppProfiles).Assembly, "AppProfiles.xml"));
        }

        public static AppProfiles GetAppProfileObj()
        {
            if (m_appProfile == null)
                m_appProfile = new AppProfiles();
            return m_appProfile;
        }

        private string Attribute(string select, string name)
        {
            XmlNode node = m_profile.SelectSingleNode(select);
            return node == null || node.Attributes[name] == null ? null : node.Attributes[name].Value;
        }

        private string FeatureAttribute(int featureID, string name)
        {
            return Attribute("AppProfile/Feature[@ID='" + featureID + "']", name);
        }

        /// <summary>The Feature elements (ID, Name, Tab, Group, Dll, Type, LoadIcon, Icon, ActionUrl), in the order the ribbon shows them.</summary>
        public XmlNodeList Features
        {
            get { return m_profile.SelectNodes("AppProfile/Feature"); }
        }

        /// <summary>The id of the feature named featureName, or null.</summary>
        public string GetFeatureID(string featureName)
        {
            if (featureName == null)
                return null;
            foreach (XmlNode node in m_profile.SelectNodes("AppProfile/Feature"))
            {
                if (node.Attributes["Name"].Value == featureName)
                    return node.Attributes["ID"].Value;
            }
            return null;
        }

        public string GetAssemblyDll(int featureID)
        {
            return FeatureAttribute(featureID, "Dll");
        }

        public string GetAssemblyName(int featureID)
        {
            return FeatureAttribute(featureID, "Type");
        }

        public LOADICON GetIconLoadLocation(short featureID)
        {
            string location = FeatureAttribute(featureID, "LoadIcon");
            return location == null ? LOADICON.LOADICON_COMMON : (LOADICON)Enum.Parse(typeof(LOADICON), location);
        }

        /// <summary>The icon key of the feature; the sizes share one key.</summary>
        public string GetIconOfSize(short featureID, ICONSIZE size)
        {
            return FeatureAttribute(featureID, "Icon");
        }

        public string GetActionUrl(short featureID)
        {
            return FeatureAttribute(featureID, "ActionUrl");
        }
    }
}
