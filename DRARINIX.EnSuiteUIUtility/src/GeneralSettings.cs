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
        }
    }
}
