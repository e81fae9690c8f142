namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The CAD settings of the settings page, one shared instance for the program.</summary>
    public class CADSettings
    {
        public static CADSettings m_CADSettings = SettingsFile.Load<CADSettings>("CADSettings.xml");

        public StandardViewSettings standardView = new StandardViewSettings();
        public bool FlatModeToCameraToolBar;
        public UnitSettings units = new UnitSettings();
        public TreeViewSettings TreeViewOnOff = new TreeViewSettings();

        /// <summary>Display units of new documents: a CCEUNITS index (mm, inch, cm, m, the settings page's order); decimals shown.</summary>
        public class UnitSettings
        {
            public int defaultUnitIdx;
            public int decimalPoint = 3;
        }

        /// <summary>What the model tree shows.</summary>
        public class TreeViewSettings
        {
            public bool TreeView = true;
            public bool ShowOnlyAsmStructure;
            public bool ShowNativeCADName;
        }

        /// <summary>Writes the CAD settings to the user's settings file.</summary>
        public static void SaveCADSettingXmlFile()
        {
            SettingsFile.Save(m_CADSettings, "CADSettings.xml");
        }

        /// <summary>How the standard views are oriented.</summary>
        public class StandardViewSettings
        {
            public VIEW_AS_CAD_MODE Mode = VIEW_AS_CAD_MODE.Auto;
            public VIEW_AS_CAD_TYPE ViewAsCAD = VIEW_AS_CAD_TYPE.None;
            public FRONT_VIEW_DIRECTIONS FrontViewHorDir = FRONT_VIEW_DIRECTIONS.PosX;
            /// <summary>Index into the vertical directions left once FrontViewHorDir's axis is removed.</summary>
            public int FrontViewverDir;
        }
    }
}
