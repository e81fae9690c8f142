namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The load and display settings, one shared instance for the program.</summary>
    public class LoadSettings
    {
        /// <summary>How many entities one GL pick can report.</summary>
        public const int PickableEntitiesCount = 100;

        public static LoadSettings m_LoadSettings = SettingsFile.Load<LoadSettings>("LoadSettings.xml");

        /// <summary>When set, a moved node's box is refit from its geometry rather than transformed whole.</summary>
        public static bool m_PSBoxComputation;

        public LoadCADSettings loadCADSettings = new LoadCADSettings();
        public SewingSettings SewTrimmedSurfacesAsSolid = new SewingSettings();
        public SearchFolderSettings searchFoldersCollection = new SearchFolderSettings();
        public LoggingSettings EnableLogging = new LoggingSettings();

        /// <summary>Which entities are read from a CAD file.</summary>
        public class LoadCADSettings
        {
            public bool Solids = true;
            public bool Sheets = true;
            public bool Wireframe = true;
            public bool Points = true;
            public bool Facets = true;
            public bool DatumEntities = true;
            public bool ProductManufacturingInformation = true;
            public bool ProcessHiddenEntities;
            public bool EmptyProductStructure;
        }

        public class SewingSettings
        {
            public bool SewTrimSurfacesAsSolid;
        }

        /// <summary>Folders searched for missing components, joined by ';'.</summary>
        public class SearchFolderSettings
        {
            public string searchFolderscombinedPath = "";
        }

        public class LoggingSettings
        {
            public int enableLogging;
        }

        /// <summary>Writes the load settings to the user's settings file.</summary>
        public static void SaveLoadSettingXmlFile()
        {
            SettingsFile.Save(m_LoadSettings, "LoadSettings.xml");
        }

        public DisplayQualitySettings displayQuality = new DisplayQualitySettings();

        public class DisplayQualitySettings
        {
            /// <summary>The lighting scheme; DISPLAY_QUALITY_SCHEME_TYPE names its values.</summary>
            public int lightingScheme;
            /// <summary>Tessellation quality index of the settings page.</summary>
            public int quality;
        }
    }
}
