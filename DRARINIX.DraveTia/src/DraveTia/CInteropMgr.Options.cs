/*
 * Builds the ES_ProcessOptions that the translator calls receive and keeps them in m_pEsProcOpt.
 * SetESProcessOptions makes a fresh struct from the Load settings and this manager's quick view
 * and model number. GetESProcessOption rebuilds it and adds the output options for a numbered
 * format, while SetOutputOptionsForSaveAs edits the existing struct and picks the format from the
 * output file's extension. GetOutputOptions reads the shared Batch settings at call time, so edits
 * there apply to the next build.
 */
using System;
using System.IO;
using DRARINIX.EnSuiteUIUtility;
using UnifiedInterop;

namespace DRARINIX.DraveTia
{
    /// <summary>
    /// The processing options handed to every translator call: the entity filters and switches of
    /// the Load settings, the quick view and model number of this manager, and for an export the
    /// output options of the Batch settings for the target format.
    /// </summary>
    public partial class CInteropMgr
    {
        // Output formats as the callers number them (Batch's OUTPUTFILETYPE); negative is Save As.
        enum OUTPUTTYPE
        {
            /// <summary>
            /// Callers pass the format as an int that is cast to this enum, so the order fixes the
            /// numbers: PARASOLIDTEXT is 0, IGES 7, STEP 8 and JTV 13. A value outside 0 to 13
            /// matches no case in GetOutputOptions and gives all-zero output options.
            /// </summary>
            PARASOLIDTEXT, PARASOLIDBINARY, CATIAV4MODEL, CATIAV4EXPORT, CATIAV5, UNIGRAPHICS, SOLIDWORKS,
            IGES, STEP, CGR, STLB, STLT, JTG, JTV
        }

        const int UNITS_MM = 0, UNITS_INCH = 1;

        /// <summary>
        /// Every flag becomes 1 or 0. Because the struct is new, any output options and Type set by
        /// earlier calls are dropped.
        /// </summary>
        void SetESProcessOptions()
        {
            LoadSettings.LoadCADSettings cad = LoadSettings.m_LoadSettings.loadCADSettings;
            ES_ProcessOptions esProcOpt = new ES_ProcessOptions();
            esProcOpt.Solids = cad.Solids ? 1 : 0;
            esProcOpt.Sheets = cad.Sheets ? 1 : 0;
            esProcOpt.Wireframe = cad.Wireframe ? 1 : 0;
            esProcOpt.DatumEntities = cad.DatumEntities ? 1 : 0;
            esProcOpt.PMIEntities = cad.ProductManufacturingInformation ? 1 : 0;
            esProcOpt.HiddenEntities = cad.ProcessHiddenEntities ? 1 : 0;
            esProcOpt.Facets = cad.Facets ? 1 : 0;
            esProcOpt.EmptyProductStructure = cad.EmptyProductStructure ? 1 : 0;
            esProcOpt.SewFaces = LoadSettings.m_LoadSettings.SewTrimmedSurfacesAsSolid.SewTrimSurfacesAsSolid ? 1 : 0;
            esProcOpt.LogProcess = LoadSettings.m_LoadSettings.EnableLogging.enableLogging;
            esProcOpt.ProductDetails = (int)PRODUCT_DETAILS.PROD_DETAILS_BASIC;
            esProcOpt.QuickView = m_lQuickView ? 1 : 0;
            esProcOpt.ModelNumber = m_lModelNumber;
            m_pEsProcOpt = esProcOpt;
        }

        // The options for translating to outputfileType.
        void GetESProcessOption(int outputfileType)
        {
            // Rebuilding first puts the output options on top of the current Load settings. The
            // edited struct copy must be stored back, or the change is lost.
            SetESProcessOptions();
            ES_ProcessOptions esProcOpt = (ES_ProcessOptions)m_pEsProcOpt;
            esProcOpt.OutputOpts = GetOutputOptions((OUTPUTTYPE)outputfileType);
            m_pEsProcOpt = esProcOpt;
        }

        // Save As: the target format is the one the output file's extension names, and the name
        // becomes a full path for the translator.
        void SetOutputOptionsForSaveAs(IFileItemNode gTreeRootItem, ref string gstrOpFilename)
        {
            // A relative name resolves against the process's current directory.
            gstrOpFilename = Path.GetFullPath(gstrOpFilename);
            // Needs m_pEsProcOpt to already hold an ES_ProcessOptions, as SetESProcessOptions or
            // GetESProcessOption leaves it.
            ES_ProcessOptions esProcOpt = (ES_ProcessOptions)m_pEsProcOpt;
            // Type is 0 for an assembly root and 1 for a part or when there is no root.
            esProcOpt.Type = gTreeRootItem != null && gTreeRootItem.GetIsAssembly() != 0 ? 0 : 1;
            // The extension is lowered first, so "part.STEP" picks STEP. An extension not listed
            // keeps the output options already in the struct.
            switch (Path.GetExtension(gstrOpFilename).ToLowerInvariant())
            {
                case ".x_t": case ".xmt_txt": esProcOpt.OutputOpts = GetOutputOptions(OUTPUTTYPE.PARASOLIDTEXT); break;
                case ".x_b": case ".xmt_bin": esProcOpt.OutputOpts = GetOutputOptions(OUTPUTTYPE.PARASOLIDBINARY); break;
                case ".igs": case ".iges": esProcOpt.OutputOpts = GetOutputOptions(OUTPUTTYPE.IGES); break;
                case ".stp": case ".step": esProcOpt.OutputOpts = GetOutputOptions(OUTPUTTYPE.STEP); break;
                case ".jt": esProcOpt.OutputOpts = GetOutputOptions(OUTPUTTYPE.JTG); break;
            }
            m_pEsProcOpt = esProcOpt;
        }

        static ES_OutputOptions GetOutputOptions(OUTPUTTYPE eType)
        {
            BatchSettings batch = BatchSettings.m_BatchSettings;
            ES_OutputOptions outOpts = new ES_OutputOptions();
            switch (eType)
            {
                case OUTPUTTYPE.PARASOLIDTEXT:
                case OUTPUTTYPE.PARASOLIDBINARY:
                    outOpts.PSOptions.Version = ToNumber(batch.ParasolidOpt.Version);
                    outOpts.PSOptions.Format = eType == OUTPUTTYPE.PARASOLIDBINARY ? 1 : 0;
                    // The string settings are compared as exact text: "Yes" gives 1, while "yes"
                    // or "No" gives 0. Likewise only "INCH" selects inches, and any other text
                    // selects millimetres.
                    outOpts.PSOptions.ValidateSolid = batch.ParasolidOpt.ValidateSolid == "Yes" ? 1 : 0;
                    break;
                case OUTPUTTYPE.CATIAV4MODEL:
                case OUTPUTTYPE.CATIAV4EXPORT:
                    // A CATIA V4 export file is 1 and a model file is 0.
                    outOpts.C4Options.OutFileType = eType == OUTPUTTYPE.CATIAV4EXPORT ? 1 : 0;
                    outOpts.C4Options.ModelDim = ToNumber(batch.CatiaV4Opt.ModelDimension);
                    outOpts.C4Options.Units = batch.CatiaV4Opt.Units == "INCH" ? UNITS_INCH : UNITS_MM;
                    break;
                case OUTPUTTYPE.CATIAV5:
                    outOpts.C5Options.Version = ToNumber(batch.CatiaV5Opt.Version);
                    break;
                case OUTPUTTYPE.UNIGRAPHICS:
                    outOpts.UGOptions.Version = ToNumber(batch.UnigraphicsOpt.Version);
                    outOpts.UGOptions.Units = batch.UnigraphicsOpt.Units == "INCH" ? UNITS_INCH : UNITS_MM;
                    outOpts.UGOptions.ValidateSolid = batch.UnigraphicsOpt.ValidateSolid == "Yes" ? 1 : 0;
                    break;
                case OUTPUTTYPE.SOLIDWORKS:
                    outOpts.SWOptions.Version = ToNumber(batch.SolidWorksOpt.Version);
                    outOpts.SWOptions.ValidateSolid = batch.SolidWorksOpt.ValidateSolid == "Yes" ? 1 : 0;
                    break;
                case OUTPUTTYPE.IGES:
                    outOpts.IGSOptions.SolidAs = batch.IGESOpt.SolidAs == "MSBO" ? 186 : 144;
                    outOpts.IGSOptions.Units = batch.IGESOpt.Units == "INCH" ? UNITS_INCH : UNITS_MM;
                    // Only "XYZ" gives trim option 0; every other text gives 1.
                    outOpts.IGSOptions.TrimOption = batch.IGESOpt.TrimOption == "XYZ" ? 0 : 1;
                    break;
                case OUTPUTTYPE.STEP:
                    // The default format "AP 214" becomes 214 through ToNumber.
                    outOpts.STPOptions.Format = ToNumber(batch.StepOpt.Format);
                    break;
                case OUTPUTTYPE.CGR:
                    outOpts.CGROptions.Version = 100;
                    break;
                case OUTPUTTYPE.JTG:
                case OUTPUTTYPE.JTV:
                    // JTG and JTV get the same options, and FileStructure passes through as its
                    // int.
                    outOpts.JTOptions.processMultiBodyAsAssem = batch.JTOpt.MultibodyPartAsJTAssembly ? 1 : 0;
                    outOpts.JTOptions.OutputFileStructure = batch.JTOpt.FileStructure;
                    break;
            }
            return outOpts;
        }

        // The digits of a setting such as "V5R20" or "AP 214" as a number; 0 when it holds none.
        static int ToNumber(string strValue)
        {
            int nValue = 0;
            // The digits are joined in order and all other characters are skipped. "V5R20" goes 5,
            // 52, then 520; "1.5" gives 15; null or an empty string gives 0.
            foreach (char c in strValue ?? string.Empty)
            {
                if (char.IsDigit(c))
                    nValue = nValue * 10 + (c - '0');
            }
            return nValue;
        }

        bool esInitLogFile(string gstrOutputFileName, string gstrAppName, string gstrAppVersion)
        {
            return GetLogFileObject().InitLogFile(gstrOutputFileName, gstrAppName, gstrAppVersion);
        }

        /// <summary>Ends the log that InitLogFile began.</summary>
        public void UnintLogFile()
        {
            // Does nothing when no log object was made.
            if (_m_pEsLogFile != null)
                _m_pEsLogFile.UninitLogFile();
        }
    }
}
