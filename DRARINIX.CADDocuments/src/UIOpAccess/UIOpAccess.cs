/*
 * Connects the host application to a CAD translator in two ways. UIOPAccessHelper keeps
 * native-style entry points: pointer outputs, unmanaged string arrays and int status codes, all
 * forwarded to Translator.EsTranslator. AccessUIOpIntegrationTranslation does one of two jobs. It
 * can build a switch-style command line from the global LoadSettings, BatchSettings and
 * CADSettings, run one of two translation executables as a child process, and read the process's
 * standard output for progress. Or it can export a tree in-process through
 * SaveEsTreeToFileViaUIOp. Constructors must set the mode, format and version fields before Init,
 * because the command line is built at that point and is not rebuilt later.
 * GetConfigurationDetails wraps GetConfigurations and turns its unmanaged name array into managed
 * strings.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using DRARINIX.EnSuiteUIUtility;
using UnifiedInterop;
using System.Diagnostics;
using System.Reflection;
using DRARINIX.DraveTia;
using DRARINIX.MelveTor;

namespace UIOpAccess
{
    /// <summary>
    /// Static entry points that keep a C-style shape, with results in pointer or ref parameters and
    /// an int status code where 0 means success, so callers written against a native library can
    /// use them unchanged.
    /// </summary>
    public class UIOPAccessHelper
    {
        public const string UIPManagerDLLName = "UIPManager.dll";

        // UIPManager.dll is the native translator; it can't be had, so these entry points hand on
        // to its stand-in (stubs/Translator, EsTranslator), which reads and writes Parasolid only
        // (and writes STL).

        /// <summary>The stand-in needs no licensed session: always 0.</summary>
        public static int InitializeSession(IntPtr LicSettingFnPtr)
        {
            return 0;
        }

        /// <summary>
        /// The int pointers receive the count, active index and variant type. ConfigurationList
        /// receives a native array of name pointers (UTF-8, zero-terminated), which the caller
        /// does not release.
        /// </summary>
        public unsafe static int GetConfigurations(string InputFilePath,
                                                   int *NoofConfiguration,
                                                   ref IntPtr ConfigurationList,
                                                   int *ActiveConfiguration,
                                                   int *VariantType)
        {
            // The path comes as UTF-8 bytes widened one to a character.
            byte[] pathBytes = new byte[InputFilePath.Length];
            // Each character is cast to one byte, which undoes the one-byte-per-character form
            // that GetConfigurationDetails builds. For example, "é" arrives as the two characters
            // 0xC3 and 0xA9, becomes the bytes C3 A9, and decodes back to "é".
            for (int i = 0; i < InputFilePath.Length; i++)
                pathBytes[i] = (byte)InputFilePath[i];
            CONFIGURATION_DETAIL detail;
            string[] models;
            // The configuration detail struct is received but not read. On a nonzero result the
            // method returns before writing any pointer, so the caller's variables keep whatever
            // they held before.
            int result = Translator.EsTranslator.GetConfigurations(string.Empty, System.Text.Encoding.UTF8.GetString(pathBytes), out detail, out models);
            if (result != 0)
                return result;
            *NoofConfiguration = models.Length;
            *ActiveConfiguration = 0;
            *VariantType = 0;
            // One pointer-sized slot per model name. The block and every name string allocated
            // below stay in unmanaged memory after the method returns.
            ConfigurationList = Marshal.AllocHGlobal(IntPtr.Size * models.Length);
            for (int i = 0; i < models.Length; i++)
            {
                // The trailing NUL lets readers that walk an sbyte pointer, such as
                // GetConfigurationDetails, find where each name ends.
                byte[] name = System.Text.Encoding.UTF8.GetBytes(models[i] + "\0");
                IntPtr text = Marshal.AllocHGlobal(name.Length);
                Marshal.Copy(name, 0, text, name.Length);
                // Slot i sits at byte offset i times the pointer size; with 8-byte pointers the
                // third name's pointer goes at offset 16.
                Marshal.WriteIntPtr(ConfigurationList, i * IntPtr.Size, text);
            }
            return 0;
        }

        #region IGES

        /// <summary>
        /// Sequential layout of plain ints, so the field order is the memory layout. Reordering or
        /// inserting fields changes what any native reader of this struct sees. There are no string
        /// fields, so the CharSet setting has no effect.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct UIP_Proxy_ExportOptions
        {
            public int m_NX_ProcessMultiBodyAsAssembly;
            public int m_NX_AppendInputExtnToOuputFileName;
            public int m_NX_WritetInstanceProperties;
            public int m_JT_ProcessMultiBodyAsAssembly;
            public int m_JT_FileStructure;
            public int m_JT_AppendInputExtnToOuputFileName;
            public int m_PS_Attach_DatumData;
            public int m_IGES_SolidAs;
            public int m_IGES_Trim_Preference;
            public int m_ExportFilters;
            public int m_OutputFileUnit;

            /// <summary>
            /// Struct constructors need a parameter here, so the bool only selects this overload
            /// and is ignored. Unlike default(UIP_Proxy_ExportOptions), it starts instance
            /// properties at 1 and the output unit at -1.
            /// </summary>
            public UIP_Proxy_ExportOptions(bool Dummy)
            {
                m_NX_ProcessMultiBodyAsAssembly = 0;
                m_NX_AppendInputExtnToOuputFileName = 0;
                m_NX_WritetInstanceProperties = 1;
                m_JT_ProcessMultiBodyAsAssembly = 0;
                m_JT_FileStructure = 0;
                m_JT_AppendInputExtnToOuputFileName = 0;
                m_PS_Attach_DatumData = 0;
                m_IGES_SolidAs = 0;
                m_IGES_Trim_Preference = 0;
                m_ExportFilters = 0;
                m_OutputFileUnit = -1;
            }
        }

        /// <summary>
        /// Saves the tree node into a file of the given format and version: the stand-in writes
        /// its bodies as Parasolid or STL, and refuses the other formats.
        /// </summary>
        /// <param name="DataExchange">Data exchange object</param>
        /// <param name="RootTreeNode">Tree Node to be exported</param>
        /// <param name="OutputFilePath">Output File Path</param>
        /// <param name="OutputFileFormat">Output File Format</param>
        /// <param name="OutputFileVersion">Output File Version</param>
        /// <param name="ExportOptions">Export options</param>
        /// <returns></returns>
        public static int SaveEsTreeToFile(IDataExchange DataExchange,
                                           ITreeNode RootTreeNode,
                                           ref string OutputFilePath,
                                           int OutputFileFormat,
                                           int OutputFileVersion,
                                           UIP_Proxy_ExportOptions ExportOptions)
        {
            // A fresh ES_ProcessOptions is passed by reference instead of anything taken from
            // ExportOptions. A node that does not implement IFileItemNode becomes null through the
            // as cast.
            ES_ProcessOptions options = new ES_ProcessOptions();
            return Translator.EsTranslator.ExportFromTree(string.Empty, RootTreeNode as IFileItemNode, DataExchange,
                OutputFileFormat, OutputFileVersion, OutputFilePath, ref options, null, null);
        }

        #endregion IGES

        /// <summary>
        /// API to Save Tessellation Tree To JTFile.
        /// </summary>
        /// <param name="tessNode">Tessellation TreeNode</param>
        /// <param name="OutputFilePath">Output File path</param>
        /// <returns></returns>
        public static int SaveTesselationNodeAsJTFile(
                        ITesselationItemNode tessNode,
                        string fileUnits,
                        string OutputFilePath)
        {
            // Passes the tessellation node, units string and path straight to the translator and
            // returns its status unchanged.
            return Translator.EsTranslator.SaveTesselationNodeAsJTFile(tessNode, fileUnits, OutputFilePath);
        }

        /// <summary>
        /// Register the schemas reads the schemas related to tree node 
        /// from the folder. It is used for saving the data from CAD to other format.
        /// The stand-in has no schemas to read: always 0.
        /// </summary>
        /// <param name="SchemaFolderPath">Folder containing schemas</param>
        /// <returns>HRESULT</returns>
        public static int RegisterKernel(IntPtr SchemaFolderPath,
                                         IntPtr PsKernelPSKernelName)
        {
            return 0;
        }

    }

    /// <summary>
    /// Holds the settings for one input file. The batch constructor fixes an output format and
    /// version, reports the result only through TranslationStatus, and sends the batch-only
    /// switches. The interactive constructor carries a configuration index, an attribute flag and a
    /// progress sink for live updates.
    /// </summary>
    public class AccessUIOpIntegrationTranslation
    {
        string m_strCADFilePath;
        string m_strOutputPath;
        string m_strTranslationExePath;
        string m_strCmdLineArgs;
        /// <summary>
        /// A value of -1 means no configuration was chosen; it is sent as the e: switch.
        /// </summary>
        int m_iConfigurationIndex = -1;
        bool m_bQuickViewMode;
        bool m_bAttachAttributes = true;
        DRARINIXProgress m_Progress;
        bool m_bIsBatchMode;
        int m_iTranslationResult;
        /// <summary>
        /// Sent unchanged as the k: switch when no version is supplied, which is the case for the
        /// interactive constructor.
        /// </summary>
        int m_iOutputFileVersion = -100;
        /// <summary>
        /// Stays -1 unless GetUIOpOutputFileInfo maps UNIGRAPHICS or IGES, which set it to 0 for
        /// "MM" and 1 otherwise. Batch mode sends it as o1.
        /// </summary>
        int m_iOutputFileUnits = -1;
        Process m_UIOpProcess;
        int m_iOutputFileFormat;
        /// <summary>
        /// Starts from the defaults constructor. GetUIOpOutputFileInfo overwrites some fields only
        /// when not in batch mode, and SaveEsTreeToFileViaUIOp hands the struct on.
        /// </summary>
        UIOPAccessHelper.UIP_Proxy_ExportOptions m_structExportOptions 
            = new UIOPAccessHelper.UIP_Proxy_ExportOptions(false);

        /// <summary>
        /// Leaves the paths and the command line null. The in-process export path,
        /// SaveEsTreeToFileViaUIOp, works out its own format on each call, so it does not depend on
        /// these fields.
        /// </summary>
        public AccessUIOpIntegrationTranslation()
        {
        }

        public AccessUIOpIntegrationTranslation(string InputCADFilePath_in,
                                            string OutputPath_in,
                                            bool QuickViewMode_in,
                                            string EsOutputFileFormat_in,
                                            int EsOutputFileVersion
                                           )
        {
            // Must come before GetUIOpOutputFileInfo, which skips filling the export options in
            // batch mode. It must also come before Init, whose command line adds the c:, j: and o
            // switches only in batch mode.
            m_bIsBatchMode = true;
            m_bQuickViewMode = QuickViewMode_in;
            // For the Parasolid names, the output path's extension picks binary (1) or text (0).
            // For UNIGRAPHICS and IGES this call also sets m_iOutputFileUnits, which the o1 switch
            // uses.
            m_iOutputFileFormat = GetUIOpOutputFileInfo(EsOutputFileFormat_in,
                                                        OutputPath_in);
            m_iOutputFileVersion = EsOutputFileVersion;

            // Called last, because FormCmdLineArguments reads the quick-view flag, format and
            // version set above.
            Init(InputCADFilePath_in, OutputPath_in);
        }

        public AccessUIOpIntegrationTranslation(
                                            string InputCADFilePath_in,
                                            string OutputFolderPath_in,
                                            DRARINIXProgress Progress,
                                            bool QuickViewMode_in,
                                            int ConfigurationIndex,
                                            bool bAttachAttributes
                                           )
        {
            // Interactive mode leaves the format at 0 and the version at -100. The j: switch is
            // omitted, and x1:1 is sent instead of x1:0.
            m_bIsBatchMode = false;
            m_bAttachAttributes = bAttachAttributes;
            m_bQuickViewMode = QuickViewMode_in;
            // The attribute flag and configuration index must be set before Init, since they go
            // into the a1: and e: switches.
            m_iConfigurationIndex = ConfigurationIndex;

            Init(InputCADFilePath_in, OutputFolderPath_in);
            // Set after Init because only the output handler reads it. Anything that calls Invoke
            // before this point sees no progress updates.
            m_Progress = Progress;
        }

        private void Init(string InputCADFilePath_in,
                          string OutputPath_in)
        {
            m_strCADFilePath = InputCADFilePath_in;
            m_strOutputPath = OutputPath_in;
            // The folder path already ends with a separator, so the executable name is simply
            // appended.
            string strDRARINIXBinPath = GetUIOpBinPath();

            // Quick view runs the tessellation executable and otherwise the geometry one. The same
            // flag is also sent to the child as q:1 or q:0.
            if (!m_bQuickViewMode)
            {
                m_strTranslationExePath = strDRARINIXBinPath
                                + @"UIOpIntegrationGeomTranslation.exe";
            }
            else
            {
                m_strTranslationExePath = strDRARINIXBinPath
                                + @"UIOpIntegrationTessTranslation.exe";
            }

            // Builds the arguments once here. Changing settings later has no effect until
            // FormCmdLineArguments runs again, and each run appends to m_strCmdLineArgs rather
            // than replacing it.
            FormCmdLineArguments();
        }

        public string CmdLineArgs
        {
            get
            {
                return m_strCmdLineArgs;
            }
        }

        public string ExePath
        {
            get
            {
                return m_strTranslationExePath;
            }
        }

        /// <summary>
        /// Holds the child process's exit code after Invoke, or the translator's return value after
        /// SaveEsTreeToFileViaUIOp.
        /// </summary>
        public int TranslationStatus
        {
            get
            {
                return m_iTranslationResult;
            }
            set
            {
                m_iTranslationResult = value;
            }
        }

        public String InputCADFilePath
        {
            get
            {
                return m_strCADFilePath;
            }
        }

        /// <summary>
        /// Builds space-separated key:value switches from this object's fields and the global
        /// settings, then puts the quoted input and output paths in front. A batch IGES run with
        /// attributes and NURBS would begin "\"in\" \"out\" a1:124 b:… c:2 d:35 …".
        /// </summary>
        public unsafe void FormCmdLineArguments()
        {
            string strCmdLine = "";
            if (!m_bAttachAttributes)
            {
                strCmdLine = strCmdLine + "a1:0";
            }
            else
            {
                strCmdLine = strCmdLine + "a1:124";
            }
            // The b: value is the index of the default unit in the global CAD settings, not the
            // batch output unit.
            strCmdLine = strCmdLine + " b:" + CADSettings.m_CADSettings.
                               units.defaultUnitIdx.ToString();
            
            if (m_bIsBatchMode)
            {
                // The c: switch is sent only in batch mode and only for STEP (70) or IGES (80): 2
                // when that format's NURBS option is on, otherwise 0. Other formats send no c: at
                // all.
                if (m_iOutputFileFormat == 70)
                {
                    if (BatchSettings.m_BatchSettings.StepOpt.ConvertAsNURBS)
                    {
                        strCmdLine = strCmdLine + " c:" + 2;
                    }
                    else
                    {
                        strCmdLine = strCmdLine + " c:0";
                    }
                }

                if (m_iOutputFileFormat == 80)
                {
                    if (BatchSettings.m_BatchSettings.IGESOpt.ConvertAsNURBS)
                    {
                        strCmdLine = strCmdLine + " c:" + 2;
                    }
                    else
                    {
                        strCmdLine = strCmdLine + " c:0";
                    }
                }
            }
            strCmdLine = strCmdLine + " d:35";
            strCmdLine = strCmdLine + " e:" +
                         m_iConfigurationIndex.ToString();

            strCmdLine = strCmdLine + " f:0";
            // Each enabled entity type ORs in one bit, and wireframe sets two (4 and 32). For
            // example, solids, sheets and wireframe give 1|2|4|32 = 39; solids, points and
            // manufacturing information give 1|8|128 = 137.
            int iLoadSettings = 0;
            if (LoadSettings.m_LoadSettings.loadCADSettings.Solids)
                iLoadSettings = iLoadSettings | 1;
            if (LoadSettings.m_LoadSettings.loadCADSettings.Sheets)
                iLoadSettings = iLoadSettings | 2;
            if (LoadSettings.m_LoadSettings.loadCADSettings.Wireframe)
            {
                iLoadSettings = iLoadSettings | 4;
                iLoadSettings = iLoadSettings | 32;
            }
            if (LoadSettings.m_LoadSettings.loadCADSettings.DatumEntities)
                iLoadSettings = iLoadSettings | 16;
            if (LoadSettings.m_LoadSettings.loadCADSettings.Points)
                iLoadSettings = iLoadSettings | 8;
            if (LoadSettings.m_LoadSettings.loadCADSettings.Facets)
                iLoadSettings = iLoadSettings | 64;
            if (LoadSettings.m_LoadSettings.loadCADSettings.
                ProductManufacturingInformation)
            {
                iLoadSettings = iLoadSettings | 128;
            }
            strCmdLine = strCmdLine + " g:" + iLoadSettings.ToString();
            strCmdLine = strCmdLine + " h:2";
            if (m_bIsBatchMode)
            {
                strCmdLine = strCmdLine + " j:" + m_iOutputFileFormat.ToString();
            }
            strCmdLine = strCmdLine + " k:" + m_iOutputFileVersion.ToString();

            // Only a value of exactly 1 turns logging on; any other value sends l:0.
            if (LoadSettings.m_LoadSettings.EnableLogging.enableLogging == 1)
            {
                strCmdLine = strCmdLine + " l:1";
            }
            else
            {
                strCmdLine = strCmdLine + " l:0";
            }

            strCmdLine = strCmdLine + " m:0";
            // The o switches mirror the export options struct for the child process and are sent
            // only in batch mode.
            if (m_bIsBatchMode)
            {
                strCmdLine = strCmdLine + " o1:" + m_iOutputFileUnits.ToString();

                strCmdLine = strCmdLine + " o2:" +
                    (BatchSettings.m_BatchSettings.UnigraphicsOpt.
                    MultibodyPartAsUGAssembly?"1" : "0");

                strCmdLine = strCmdLine + " o3:" +
                    (BatchSettings.m_BatchSettings.UnigraphicsOpt.
                        bAppendInputFileExt ? "1" : "0" );

                strCmdLine = strCmdLine + " o4:" +
                    (BatchSettings.m_BatchSettings.JTOpt.
                    MultibodyPartAsJTAssembly?"1" : "0");

                strCmdLine = strCmdLine + " o5:" +
                             ((int)(BatchSettings.m_BatchSettings.JTOpt.
                             FileStructure)).ToString();

                strCmdLine = strCmdLine + " o6:" +
                    (BatchSettings.m_BatchSettings.JTOpt.
                    bAppendInputFileExt?"1" : "0");

                strCmdLine = strCmdLine + " o7:0"; // PS Attach Datum

                // Only an exact, case-sensitive "MSBO" gives 1; any other text, including null,
                // gives 0.
                strCmdLine = strCmdLine + " o9:" + 
                             (BatchSettings.m_BatchSettings.IGESOpt.SolidAs == "MSBO"?
                             "1" : "0");

                // o11 is added only for the UNIGRAPHICS format code (30).
                if (m_iOutputFileFormat == 30)
                {
                    strCmdLine = strCmdLine + " o11:" + 
                                 (BatchSettings.m_BatchSettings.UnigraphicsOpt.
                                   processinstanceprop ? "1" : "0");
                }
            }

            // The p: switch is omitted for a null or empty search path. Otherwise the whole
            // combined path goes inside one pair of quotes so that spaces do not split it.
            if (!String.IsNullOrEmpty(LoadSettings.m_LoadSettings.
                searchFoldersCollection.searchFolderscombinedPath))
            {
                strCmdLine = strCmdLine + " p:" + @"""" +
                             LoadSettings.m_LoadSettings.searchFoldersCollection.
                             searchFolderscombinedPath + @"""";
            }
            if (m_bQuickViewMode)
            {
                strCmdLine = strCmdLine + " q:1";
            }
            else
            {
                strCmdLine = strCmdLine + " q:0";
            }
            
            if (LoadSettings.m_LoadSettings.SewTrimmedSurfacesAsSolid.
                SewTrimSurfacesAsSolid)
            {
                strCmdLine = strCmdLine + " s:1";
            }
            else
            {
                strCmdLine = strCmdLine + " s:0";
            }

            strCmdLine = strCmdLine + " u:0";
            strCmdLine = strCmdLine + " v:5";
            // x1: tells the child whether this is a batch run (0) or an interactive one (1).
            if (m_bIsBatchMode)
            {
                strCmdLine = strCmdLine + " x1:0";
            }
            else
            {
                strCmdLine = strCmdLine + " x1:1";
            }
            strCmdLine = strCmdLine + " y:7";
            
            // Hidden entities are sent as z:3 when on and z:0 when off.
            if (LoadSettings.m_LoadSettings.loadCADSettings.ProcessHiddenEntities)
            {
                strCmdLine = strCmdLine + " z:3"; // Hidden entities to be processed
            }
            else
            {
                strCmdLine = strCmdLine + " z:0";
            }

            // Both paths are converted to the one-character-per-UTF-8-byte form before quoting.
            // The space after the output path's closing quote separates it from the switches.
            string InputCADFileName = new string(
                                      GeneralUtility.GetUTF8EncodedBytes(
                                      m_strCADFilePath));
            string OutputFileName = new string(
                                    GeneralUtility.GetUTF8EncodedBytes(
                                    m_strOutputPath));
            // m_strCmdLineArgs starts null, and C# concatenation treats null as empty, so the
            // first call yields just the new text.
            m_strCmdLineArgs = m_strCmdLineArgs + "\"" +
                               InputCADFileName + "\" " +
                               "\"" + OutputFileName + "\" " +
                               strCmdLine;
        }

        /// <summary>
        /// Runs the chosen executable synchronously and keeps its exit code. This blocks the
        /// calling thread until the child ends.
        /// </summary>
        public void Invoke()
        {
            ProcessStartInfo startInfo =
                new ProcessStartInfo(m_strTranslationExePath, m_strCmdLineArgs);
            // The following commands are needed to redirect
            // the standard output. This means that it
            // will be redirected to the Process.StandardOutput StreamReader.
            startInfo.ErrorDialog = false;
            startInfo.CreateNoWindow = true;
            // Shell execution must be off for standard output to be redirected; with it on, Start
            // refuses the redirection.
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            // Now initialise a process class
            m_UIOpProcess = new Process();
            m_UIOpProcess.StartInfo = startInfo;
            m_UIOpProcess.EnableRaisingEvents = true;
            // Subscribing before Start and calling BeginOutputReadLine only after Start is the
            // order Process requires for asynchronous line reading.
            m_UIOpProcess.OutputDataReceived +=
                new DataReceivedEventHandler(UIOpProcess_OutputDataReceived);
            m_UIOpProcess.Start();
            m_UIOpProcess.BeginOutputReadLine();
            // The parameterless WaitForExit also waits until the asynchronous output handler has
            // received the end of the stream. Progress lines are therefore all handled before
            // ExitCode is read.
            m_UIOpProcess.WaitForExit();
            TranslationStatus = m_UIOpProcess.ExitCode;
        }

        private void UIOpProcess_OutputDataReceived(object sender,
                                           DataReceivedEventArgs e)
        {
            // A null line marks the end of the redirected stream; empty lines carry no progress,
            // so both are skipped.
            if (!String.IsNullOrEmpty(e.Data))
            {
                int iCurrentEntity = 0, iTotalEntity = 0;
                // Lines that are not progress lines leave both counters at their starting value of
                // 0.
                GetProgressStatusInfo(e.Data, ref iCurrentEntity,
                                      ref iTotalEntity);
                if (iCurrentEntity != -1 && iTotalEntity != -1 && m_Progress != null)
                {
                    // Runs on a thread-pool thread raised by the process output reader, not the UI
                    // thread. m_Progress is null for objects built with the batch constructor, so
                    // no progress update is made there.
                    m_Progress.CustomizeStatusMessage(
                        @"Loading " + Path.GetFileName (m_strCADFilePath) + "...",
                        iCurrentEntity, iTotalEntity);
                }
            }
        }

        public static string GetUIOpBinPath()
        {
            // This is the folder of the assembly holding this code, which is not necessarily the
            // folder of the host executable.
            Assembly executingassembly = Assembly.GetExecutingAssembly();
            // Ends with a separator so that executable names can be appended directly. (The
            // system's own: a program started by a path with a backslash finds its assemblies in
            // the wrong folder under Mono.)
            string curPath = (Path.GetDirectoryName
                              (executingassembly.Location)) + Path.DirectorySeparatorChar;
            return curPath;
        }

        /// <summary>
        /// Reads the current count from the last "( … )" pair and the total from the last "[ … ]"
        /// pair in a line containing "Reading ". Lines without "Reading ", and null or empty lines,
        /// leave both ref values untouched.
        /// </summary>
        public static void GetProgressStatusInfo(string StatusString,
                                   ref int iCurrentEntity, ref int iTotalEntity)
        {
            if (String.IsNullOrEmpty(StatusString))
            {
                return;
            }
            if (!StatusString.Contains("Reading "))
            {
                return;
            }
            int iIndexStart = StatusString.LastIndexOf("(");
            int iIndexEnd = StatusString.LastIndexOf(")");
            if (-1 != iIndexStart && -1 != iIndexEnd)
            {
                // Skips one character after the opening sign and one before the closing sign. For
                // "Reading ( 12 ) [ 40 ]", "(" at index 8 and ")" at 13 give start 10 and length
                // 2, so "12" is read; the same steps on the brackets give 40.
                int iSubStrLen = iIndexEnd - iIndexStart - 3;
                string CurrEntity = StatusString.Substring((iIndexStart + 2),
                                                    iSubStrLen);
                iCurrentEntity = System.Convert.ToInt32(CurrEntity);
                iIndexStart = -1;
                iIndexEnd = -1;
                iSubStrLen = 0;

                iIndexStart = StatusString.LastIndexOf("[");
                iIndexEnd = StatusString.LastIndexOf("]");
                iSubStrLen = iIndexEnd - iIndexStart - 3;
                string TotalEntity = StatusString.Substring((iIndexStart + 2), 
                                                     iSubStrLen);
                iTotalEntity = System.Convert.ToInt32(TotalEntity);
            }
        }

        public unsafe static int GetConfigurationDetails(string InputFilePath,
                                          ref int ConfigArraySize,
                                          ref string[] ConfigNamesArray,
                                          ref int ActiveConfiguration,
                                          ref int VariantType)
        {
            // The outputs are reset first, so any early return reports zero configurations, active
            // index -1 and variant 0.
            ConfigArraySize = 0;
            ActiveConfiguration = -1;
            VariantType = 0;
            string InputFilePathMB  = "";
            // The path is converted to one character per UTF-8 byte; GetConfigurations turns this
            // back into the original text.
            InputFilePathMB = new string(GeneralUtility.GetUTF8EncodedBytes(
                                         InputFilePath));

            IntPtr ConfigPtr = IntPtr.Zero;
            int ConfigurationArraySize = 0;
            int safeActiveConfiguration = 0;
            int safeVariantType = 0;
            int retVal = -1;

            // The pointers target local variables on this method's stack, which the runtime does
            // not move, so no fixed block is needed.
            int *nConfigArraySize = &ConfigurationArraySize;
            int *nActiveConfiguration = &safeActiveConfiguration;
            int *nVariantType = &safeVariantType;

            try
            {
                retVal = UIOPAccessHelper.GetConfigurations(InputFilePathMB,
                                    nConfigArraySize,
                                    ref ConfigPtr,
                                    nActiveConfiguration,
                                    nVariantType);
            }
            catch (Exception)
            {
            }

            if (0 != retVal)
            {
                return retVal;
            }
            
            // A zero count leaves ConfigArraySize at its reset value of 0, which the next check
            // turns into an early return of 0.
            if (0 != *nConfigArraySize)
            {
                ConfigArraySize = *nConfigArraySize;
            }
            
            // With no configurations, the method succeeds but leaves ConfigNamesArray as the
            // caller passed it and ActiveConfiguration at -1.
            if (ConfigArraySize <= 0)
            {
                return retVal;
            }

            ActiveConfiguration = *nActiveConfiguration;
            VariantType = *nVariantType;

            IntPtr[] ConfigNamesPtr = new IntPtr[ConfigArraySize];

            // Copies the unmanaged pointer table into managed memory, one entry per configuration.
            Marshal.Copy(ConfigPtr, ConfigNamesPtr, 0, ConfigArraySize);
            
            ConfigNamesArray = new string[ConfigArraySize];
            
            for (int FileIndex = 0; FileIndex < ConfigArraySize; FileIndex++)
            {
                // Each entry is read as a NUL-terminated UTF-8 string, matching what
                // GetConfigurations writes.
                sbyte* SbytePointer = (sbyte*)ConfigNamesPtr[FileIndex].ToPointer();
                string ConfigNameStr = GeneralUtility.GetStringFromUTF8EncodedBytes
                                          (SbytePointer);
                // A null or empty decoded name is stored as "", so callers never find null
                // elements in the array.
                if (String.IsNullOrEmpty(ConfigNameStr))
                {
                    ConfigNamesArray[FileIndex] = "";
                }
                else
                {
                    ConfigNamesArray[FileIndex] = ConfigNameStr;
                }
            }
            ConfigNamesPtr = null;

            return retVal;
        }

        /// <summary>
        /// Maps a format name to the numeric code used in the j: switch and by the export call.
        /// Names that are not listed fall through with code 1, the same as Parasolid binary. For
        /// UNIGRAPHICS and IGES it also sets m_iOutputFileUnits, and outside batch mode it copies
        /// the matching batch options into m_structExportOptions.
        /// </summary>
        private int GetUIOpOutputFileInfo(string EnsuiteFileFormat_in,
                                          string OutputPath_in)
        {
            int iOutFileFormat = 1;

            switch (EnsuiteFileFormat_in)
            {
                case "PARASOLID":
                case "PARASOLIDTEXT":
                case "PARASOLIDBINARY":
                    // The match is case-sensitive and can fall anywhere in the path, and binary is
                    // tested first. "part.x_b" gives 1 and "part.x_t" gives 0, while a path with
                    // neither extension keeps the starting value of 1.
                    if ((OutputPath_in.Contains(".x_b")) ||
                        (OutputPath_in.Contains(".xmt_bin")))
                    {
                        iOutFileFormat = 1;
                    }
                    else if ((OutputPath_in.Contains(".x_t")) ||
                            (OutputPath_in.Contains(".xmt_txt")))
                    {
                        iOutFileFormat = 0;
                    }
                    break;
                case "CATIAV4":
                case "CATIAV4MODEL":
                case "CATIAV4EXPORT":
                    iOutFileFormat = 10;
                    break;
                case "CATIAV5":
                    iOutFileFormat = 20;
                    break;
                case "UNIGRAPHICS":
                    iOutFileFormat = 30;
                    // Set in both modes because the batch o1: switch reads it. Only the exact text
                    // "MM" gives 0.
                    m_iOutputFileUnits = (("MM" == BatchSettings.
                                 m_BatchSettings.UnigraphicsOpt.Units) ? 0 : 1);
                    if (!m_bIsBatchMode)
                    {
                        m_structExportOptions.m_OutputFileUnit
                            = (("MM" == BatchSettings.
                                m_BatchSettings.UnigraphicsOpt.Units) ? 0 : 1);
                        
                        m_structExportOptions.m_NX_ProcessMultiBodyAsAssembly
                            = (BatchSettings.m_BatchSettings.UnigraphicsOpt.
                            MultibodyPartAsUGAssembly?1 : 0);

                        m_structExportOptions.m_NX_AppendInputExtnToOuputFileName
                            = (BatchSettings.m_BatchSettings.UnigraphicsOpt.
                            bAppendInputFileExt?1 : 0);

                        m_structExportOptions.m_NX_WritetInstanceProperties
                            = (BatchSettings.m_BatchSettings.UnigraphicsOpt.
                            processinstanceprop?1 : 0);

                    }
                    break;
                case "SOLIDWORKS":
                    iOutFileFormat = 40;
                    break;
                case "JTG":
                    iOutFileFormat = 50;
                    if (!m_bIsBatchMode)
                    {
                        m_structExportOptions.m_JT_ProcessMultiBodyAsAssembly =
                            (BatchSettings.m_BatchSettings.JTOpt.
                                        MultibodyPartAsJTAssembly ? 1 : 0);
                        m_structExportOptions.m_JT_FileStructure =
                            (int)(BatchSettings.m_BatchSettings.JTOpt.
                                        FileStructure);
                        m_structExportOptions.m_JT_AppendInputExtnToOuputFileName =
                                (BatchSettings.m_BatchSettings.JTOpt.
                                bAppendInputFileExt ? 1 : 0);
                    }
                    break;
                case "JTV":
                    iOutFileFormat = 60;
                    if (!m_bIsBatchMode)
                    {
                        m_structExportOptions.m_JT_ProcessMultiBodyAsAssembly =
                            (BatchSettings.m_BatchSettings.JTOpt.
                                        MultibodyPartAsJTAssembly ? 1 : 0);
                        m_structExportOptions.m_JT_FileStructure =
                            (int)(BatchSettings.m_BatchSettings.JTOpt.
                                        FileStructure);
                        m_structExportOptions.m_JT_AppendInputExtnToOuputFileName =
                                (BatchSettings.m_BatchSettings.JTOpt.
                                bAppendInputFileExt ? 1 : 0);
                    }
                    break;
                case "STEP":
                    iOutFileFormat = 70;
                    if (!m_bIsBatchMode)
                    {
                        // The filter is set to 2 only when NURBS is on; otherwise the previous
                        // value stays, which is 0 from the defaults constructor.
                        if (BatchSettings.m_BatchSettings.StepOpt.ConvertAsNURBS)
                        {
                            m_structExportOptions.m_ExportFilters = 2;
                        }
                    }
                    break;
                case "IGES":
                    iOutFileFormat = 80;
                    m_iOutputFileUnits = (("MM" == BatchSettings.
                                            m_BatchSettings.IGESOpt.Units) ? 0 : 1);
                    if (!m_bIsBatchMode)
                    {
                        // Mirrors the o9 rule: only an exact "MSBO" selects 1.
                        if (BatchSettings.m_BatchSettings.IGESOpt.SolidAs == "MSBO")
                        {
                            m_structExportOptions.m_IGES_SolidAs = 1;
                        }
                        else
                        {
                            m_structExportOptions.m_IGES_SolidAs = 0;
                        }
                        if (BatchSettings.m_BatchSettings.IGESOpt.ConvertAsNURBS)
                        {
                            m_structExportOptions.m_ExportFilters = 2;
                        }
                        m_structExportOptions.m_OutputFileUnit
                          = (("MM" == BatchSettings.
                           m_BatchSettings.IGESOpt.Units) ? 0 : 1);
                        
                    }
                    break;
                case "CGR":
                    iOutFileFormat = 90;
                    break;
                case "STLT":
                    iOutFileFormat = 100;
                    break;
                case "STLB":
                    iOutFileFormat = 110;
                    break;
                case "PDF3D":
                    iOutFileFormat = 120;
                    break;
                case "VDA":
                    iOutFileFormat = 130;
                    break;
                case "DWF":
                    iOutFileFormat = 140;
                    break;
                case "DWFX":
                    iOutFileFormat = 150;
                    break;
            }

            return iOutFileFormat;
        }

        /// <summary>
        /// Exports in-process instead of starting a child process. It maps the format again on each
        /// call, so export options are filled from the current batch settings whenever this object
        /// is not in batch mode.
        /// </summary>
        public void SaveEsTreeToFileViaUIOp(IDataExchange DataExchange,
                                        ITreeNode RootTreeNode,
                                        ref string OutputFilePath,
                                        string FileFormat,
                                        int FileVersion)
        {
            int iOutputFileFormat = GetUIOpOutputFileInfo(FileFormat,
                                                          OutputFilePath);

            // The returned status is not checked, so the export goes ahead whatever it returns.
            UIOPAccessHelper.RegisterKernel(IntPtr.Zero, IntPtr.Zero);

            // OutputFilePath is passed by reference, so any path the export reports back reaches
            // the caller.
            TranslationStatus = UIOPAccessHelper.SaveEsTreeToFile(DataExchange,
                                                RootTreeNode,
                                                ref OutputFilePath,
                                                iOutputFileFormat,
                                                FileVersion,
                                                m_structExportOptions);
        }
    }
}
