using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace DRARINIX.EnSuiteUIUtility
{
    public partial class GeneralSettings
    {
        /// <summary>How the program treats updates: install them, only tell about them, or hold them.</summary>
        public enum UpdateState
        {
            Active,
            Hold,
            Notify
        }

        public partial class CommonSettingsData
        {
            public UpdateState updateState = UpdateState.Active;

            /// <summary>The settings kept in Common_Settings of the settings file; absent ones keep their defaults.</summary>
            public CommonSettingsData()
            {
                XmlNode state = DRARINIXSettings.LoadDocument().DocumentElement.SelectSingleNode("Common_Settings/UpdateState");
                if (state != null)
                    Enum.TryParse(state.InnerText, out updateState);
            }

            /// <summary>Writes the settings to Common_Settings of the settings file.</summary>
            public void SaveSettings()
            {
                XmlDocument doc = DRARINIXSettings.LoadDocument();
                XmlNode settings = doc.DocumentElement.SelectSingleNode("Common_Settings");
                if (settings == null)
                    settings = doc.DocumentElement.AppendChild(doc.CreateElement("Common_Settings"));
                DRARINIXSettings.Write(settings, "UpdateState", updateState.ToString());
                DRARINIXSettings.SaveDocument(doc);
            }
        }

        /// <summary>The recently opened files, most recent first, kept in the settings file.</summary>
        public static class RecentFileList
        {
            public static List<string> Files = new List<string>();

            /// <summary>Reloads the list from the settings file (Recent_File_List/File).</summary>
            public static void RestoreRecentFileMenuList()
            {
                Files = ReadList("Recent_File_List", "File");
            }
        }

        /// <summary>The recently shown web pages, most recent first, kept in the settings file.</summary>
        public static class RecentPageList
        {
            public static List<string> Pages = new List<string>();

            /// <summary>Reloads the list from the settings file (Recent_Page_List/Page).</summary>
            public static void RestoreRecentPageMenuList()
            {
                Pages = ReadList("Recent_Page_List", "Page");
            }

            /// <summary>Puts the page first in the list (once).</summary>
            public static void InsertPage(string page)
            {
                Pages.Remove(page);
                Pages.Insert(0, page);
            }
        }

        private static List<string> ReadList(string listName, string itemName)
        {
            List<string> items = new List<string>();
            string path = DRARINIXSettings.GetUICFGpath();
            if (!File.Exists(path))
                return items;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            foreach (XmlNode node in doc.DocumentElement.SelectNodes(listName + "/" + itemName))
                items.Add(node.InnerText);
            return items;
        }
    }
}
