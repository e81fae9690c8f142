/*
 * m_BatchSettings is read by SettingsFile.Load from BatchSettings.xml when the type initialises,
 * and SaveBatchXmlFile writes it back. Each output format has a nested option class whose field
 * initialisers give the defaults. Readers such as CInteropMgr compare the string options as exact
 * text, so values like "Yes", "INCH", "MSBO" and "XYZ" must keep that spelling.
 */
namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The batch translation options (output folder and per-format options), one shared instance.</summary>
    public class BatchSettings
    {
        /// <summary>
        /// This field is public and mutable. A change made through it is seen by the next
        /// translation and is what SaveBatchXmlFile writes.
        /// </summary>
        public static BatchSettings m_BatchSettings = SettingsFile.Load<BatchSettings>("BatchSettings.xml");

        public OutputFolderOptions outputFolderOptions = new OutputFolderOptions();
        public WarningOptions ChgOutputFileTyp = new WarningOptions();
        public IGESOptions IGESOpt = new IGESOptions();
        public StepOptions StepOpt = new StepOptions();
        public SolidOptions ParasolidOpt = new SolidOptions();
        public SolidOptions SolidWorksOpt = new SolidOptions();
        public UnigraphicsOptions UnigraphicsOpt = new UnigraphicsOptions();
        public CatiaV4Options CatiaV4Opt = new CatiaV4Options();
        public VersionOptions CatiaV5Opt = new VersionOptions();
        public VersionOptions CGROpt = new VersionOptions();
        public JTOptions JTOpt = new JTOptions();
        public TessellationOptions TessQuality = new TessellationOptions();

        public class OutputFolderOptions
        {
            public bool bSameAsInputFolderPath = true;
            public string FolderPath = "";
        }

        public class WarningOptions
        {
            /// <summary>Warn when the output type changes the input's representation.</summary>
            public bool ShowWarning = true;
        }

        public class VersionOptions
        {
            public string Version = "";
        }

        /// <summary>
        /// The option classes inherit fields: SolidOptions adds ValidateSolid to Version, and
        /// UnigraphicsOptions adds units and switches to both.
        /// </summary>
        public class SolidOptions : VersionOptions
        {
            public string ValidateSolid = "No";
        }

        public class UnigraphicsOptions : SolidOptions
        {
            public string Units = "MM";
            public bool bAppendInputFileExt;
            public bool MultibodyPartAsUGAssembly;
            public bool processinstanceprop = true;
        }

        public class IGESOptions : VersionOptions
        {
            public string Units = "MM";
            public string SolidAs = "MSBO";
            public string TrimOption = "XYZ";
            public bool ConvertAsNURBS;
        }

        public class StepOptions
        {
            /// <summary>
            /// CInteropMgr keeps only the digits of Format, so "AP 214" is passed on as 214.
            /// </summary>
            public string Format = "AP 214";
            public string IsDoubleTranslation = "No";
            public bool ConvertAsNURBS;
        }

        public class CatiaV4Options
        {
            public string Units = "MM";
            public string ModelDimension = "";
        }

        public class JTOptions
        {
            public bool MultibodyPartAsJTAssembly;
            /// <summary>0 per part, 1 monolithic, 2 shattered.</summary>
            public int FileStructure;
            public bool bAppendInputFileExt;
        }

        /// <summary>Chord (curve) and surface tolerances; 0 uses the display quality.</summary>
        public class TessellationOptions
        {
            public double CurveTol;
            public double SurfaceTol;
        }

        /// <summary>Writes the batch options to the user's settings file.</summary>
        public static void SaveBatchXmlFile()
        {
            // Writes the current state of m_BatchSettings under the same file name that Load
            // reads.
            SettingsFile.Save(m_BatchSettings, "BatchSettings.xml");
        }
    }
}
