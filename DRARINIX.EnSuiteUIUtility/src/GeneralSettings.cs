namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The general settings of the program.</summary>
    public partial class GeneralSettings
    {
        public static CommonSettingsData CommonSettings = new CommonSettingsData();

        public enum LicenseType
        {
            NONE,
            PROCESS,
            LAN,
            FULL,
            COLLABORATION,
        }

        public partial class CommonSettingsData
        {
            /// <summary>True draws the background gradient over the whole view.</summary>
            public bool NeedCADBackGroundColor;
            public bool ShowCopytoClipboardNotify = true;
            /// <summary>Shows the note on quick-view mode when a file is opened in it.</summary>
            public bool ShowQuickViewNotifyState = true;
            /// <summary>Cores the batch translation runs files on at once.</summary>
            public int NoofCoresUsed = 1;
        }
    }
}
