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
