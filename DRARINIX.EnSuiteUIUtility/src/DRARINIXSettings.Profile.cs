/*
 * Reads the user's profile strings once from the Profile_Settings element of the document that
 * LoadDocument returns. A field stays empty when that element, or its own child element, is
 * missing.
 */
using System.Xml;

namespace DRARINIX.EnSuiteUIUtility
{
    public static partial class DRARINIXSettings
    {
        /// <summary>The user's profile (company, address, phone, e-mail) that reports such as the BOM print under their table.</summary>
        public static class ProfileSettings
        {
            public static string userEmail = "";
            public static string userCompanyName = "";
            public static string userAddress1 = "";
            public static string userAddress2 = "";
            public static string userAddress3 = "";
            public static string userPhoneNumber = "";

            static ProfileSettings()
            {
                // The static constructor runs once, before the first use of any field, and after
                // the initializers have set every field to empty. Returning early therefore keeps
                // all six fields empty.
                XmlNode settings = LoadDocument().DocumentElement.SelectSingleNode("Profile_Settings");
                if (settings == null)
                    return;
                // Read returns the fallback when the child element is missing. When the child is
                // present it gives its InnerText, which is the joined text of all its descendants.
                System.Func<string, string, string> Read = (name, fallback) =>
                {
                    XmlNode value = settings.SelectSingleNode(name);
                    return value == null ? fallback : value.InnerText;
                };
                userEmail = Read("Email", "");
                userCompanyName = Read("CompanyName", "");
                userAddress1 = Read("Address1", "");
                userAddress2 = Read("Address2", "");
                userAddress3 = Read("Address3", "");
                userPhoneNumber = Read("PhoneNumber", "");
            }
        }
    }
}
