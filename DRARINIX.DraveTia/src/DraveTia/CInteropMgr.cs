using System;
using UnifiedInterop;
using System.Reflection;
using DRARINIX.LorlaLio;
using DRARINIX.EnSuiteUIUtility;
using System.Runtime.InteropServices;

namespace DraveTia
{
    public partial class CInteropMgr : IDisposable
    {

        //////////////////////////////////////////////////////////////////////////
        // Private Members

        private ValueType m_pEsProcOpt;

        //To be sent to the translation module
        private string[] m_gArrOptString;

        //True if the construct tree is used for quick view purpose. In Both UI mode and command
        //prompt mode. This bool values needs to be set after the object creation
        private bool m_lQuickView;

        //Model numbers can be used to translate, parse or export the ES XML file. If this is 
        //zero, it means the operation is to be done for all the model numbers found in the ES 
        //XML file. If the non zero positive number is specified as the model number, then, it 
        //will parse the given model from the XML file for translation or parse opration, or 
        //it will export the given model number from the ES Tree
        private int m_lModelNumber;

        /// <summary>
        /// This stays null until GetLogFileObject is called, so managers created before that
        /// receive a null log object.
        /// </summary>
        private CLogFile _m_pEsLogFile;
        
        private long _m_tTimeStart;
        
        /// <summary>
        /// gArrOptions must not be null. Later operations read elements 0 to 2 as application name,
        /// version and build date, so it needs at least three entries. Copying keeps later changes
        /// to the caller's array out of this object.
        /// </summary>
        public CInteropMgr(string[] gArrOptions) 
        {
            m_pEsProcOpt = null;
            m_gArrOptString = null;

            //Copy the command line options to the member string array
            m_gArrOptString = new string[gArrOptions.Length];
            
            for (int i = 0; i < gArrOptions.Length; i++)
            {
                m_gArrOptString[i] = gArrOptions[i];
            }

            //Processing options are common for export & translation process
            SetESProcessOptions();

            // Code security check
            Assembly callingAssembly = Assembly.GetCallingAssembly();
            // Because this runs inside the constructor, the calling assembly is the one whose code
            // created this manager. It is checked against this assembly.
            Assembly runningAssembly = Assembly.GetExecutingAssembly();
            
            // Check if the call is coming from
            GeneralUtility.DRARINIXSecurityCheck(callingAssembly, runningAssembly);
            
            _m_tTimeStart = 0;
        }

        //Clean up the instance created.
        private void CleanUp()
        {       
            ClearData();
        }

        //To be called when DLL is attached dynamically in LoadLibrary(myDll)
        public int SetAttributes(String gstr1, String gstr2)
        {
            //Processing options are common for both translation and export process
            SetESProcessOptions();

            // The values go into static fields, so all managers in the process share them. The
            // result is always 0.
            CEsTransMgr.SetAttributes(gstr1,gstr2);
            return (0);
        }

        //Open
        //returns 0 if successful, < 0 if error occurs, 1 if user cancels
        public int Open(string gstrIpFilename, int lModelNumber, String gstrDllName, ICCEProgressDialog gProgress,
                          IDataExchange melveTorObj, ref IFileItemNode gTreeRootItem)
        {
            // Each call builds its own CEsTransMgr, and constructing it makes that instance the
            // one the static status and verbose callbacks report through. ClearDataObject
            // afterwards unsets it, so those callbacks must not run once this method returns.
            CEsTransMgr objTransMgr = null;

            //Processing options are common for both translation and export process
            SetESProcessOptions();

            //Create the CEsTransMgr with the options set in the object
            objTransMgr = new CEsTransMgr(m_gArrOptString[0], m_gArrOptString[1], m_gArrOptString[2],gProgress, _m_pEsLogFile);

            //Do the Open Operation
            //Imports the ES data into the tree
            int nRetVal = objTransMgr.ImportToTree(gstrIpFilename, gstrDllName, melveTorObj, ref gTreeRootItem, m_pEsProcOpt, lModelNumber);

            //Clear the data EsTransMgr
            objTransMgr.ClearDataObject();
            objTransMgr = null;

            return (nRetVal);
        }

        //Translate to
        public int ExportTo(string gstrIpFilename, string gstrDllName, ICCEProgressDialog gProgress, ref string gstrOpFilename, int outputfileType)
        {
            CEsTransMgr objTransMgr = null;

            // The options here are chosen by output file type rather than taken from the common
            // set the other operations use.
            GetESProcessOption(outputfileType);

            //Create the CEsTransMgr with the options set in the object
            objTransMgr = new CEsTransMgr(m_gArrOptString[0], m_gArrOptString[1], m_gArrOptString[2], gProgress,_m_pEsLogFile);

            //Do the Export to another version ES file
            int nRetVal = objTransMgr.TranslateFile(gstrIpFilename, gstrOpFilename, gstrDllName,
                m_pEsProcOpt);

            //Clear the CEsTransMgr object
            objTransMgr.ClearDataObject();
            objTransMgr = null;

            return (nRetVal);
        }

        //Export the tree to ES xml file
        public int ExportESTreeToFile(IFileItemNode gTreeRootItem,
                                      String gstrDllName,
                                      IDataExchange gExchangeObj,
                                      int lFormat,
                                      int lVersionData,
                                      ICCEProgressDialog gProgress,
                                      ref string gstrOpFilename,
                                      int outputfileType)
        {
            CEsTransMgr objTransMgr = null;

            //If the outputfileType is negative, the "SaveAs" option is used to save the file
            //hence we need to set the options correctly and get the filename
            if (outputfileType < 0)
            {
                // The common options are set first. The Save As step then receives gstrOpFilename
                // by ref before that name reaches ExportFromTree.
                SetESProcessOptions();

                //Processing options are common for export & translation process
                SetOutputOptionsForSaveAs(gTreeRootItem, ref gstrOpFilename);
            }
            else
            {
                // A zero or positive type chooses the options for that output type, as ExportTo
                // does.
                GetESProcessOption(outputfileType);
            }

            //Create the CEsTransMgr with the options set in the object
            objTransMgr = new CEsTransMgr(m_gArrOptString[0], m_gArrOptString[1], m_gArrOptString[2], gProgress,
                _m_pEsLogFile);

            //Do the Export to another version ES file
            int nRetVal = objTransMgr.ExportFromTree(gTreeRootItem,
                                                   gstrDllName, 
                                                   gExchangeObj,
                                                   lFormat,
                                                   lVersionData,
                                                   ref gstrOpFilename,
                                                   m_pEsProcOpt);

            //Clear the CEsTransMgr object
            objTransMgr.ClearDataObject();
            objTransMgr = null;

            return (nRetVal);
        }

        //Get the configuration details of the ES xml
        public int GetConfigurationDetails(string gstrInFilename, 
                                           string gstrDllName,
                                           ref int eConfigDetail,
                                           ref string[] arrModelList)
        {
            //Processing options are common for both translation and export process
            SetESProcessOptions();

            // No CEsTransMgr instance is built here, so this call passes no progress dialog.
            int nRetVal = CEsTransMgr.GetConfigurationDetails(gstrInFilename, 
                                                              gstrDllName, 
                                                              ref eConfigDetail,
                                                              ref arrModelList);
            return (nRetVal);
        }

        //Free the memory allocated in the dll for configuration info
        public int FreeConfigurationDetails(String gstrDllName)
        {
            //Processing options are common for both translation and export process
            SetESProcessOptions();

            return CEsTransMgr.FreeConfigurationDetails(gstrDllName);
        }

        //Request whether the input file is a valid file and its unit system
        public Es_UnitImpl IsFileUnitRequired(string gstrDllPath)
        {
            //Processing options are common for both translation and export process
            SetESProcessOptions();
            
            return CEsTransMgr.IsFileUnitRequired(gstrDllPath);

        }

        //Set the unit system for the input, so that the dll uses this 
        //input for parsing the input file
        public void SetFileUnit(Es_FileUnit eFileUnit)
        {
            //Processing options are common for both translation and export process
            SetESProcessOptions();
            // The unit is kept in a static field of CEsTransMgr, so it applies to every later
            // manager in the process, not just this object.
            CEsTransMgr.SetFileUnit(eFileUnit);
        }

        //Processing a particular parts of the file into the tree
        public int ProcessBlankedNode (string gstrIpFilename, int UniqueID, String gstrDllName, 
						               ICCEProgressDialog gProgress, ref ITreeNode gTreeBlankItem, NODETYPE NodeType,
                                       ref  IDataExchange  melveTorObj)
        {
	        // Unlike Open, this method does not call SetESProcessOptions first, so m_pEsProcOpt is
	        // passed on as the previous operation on this object left it.
	        CEsTransMgr objTransMgr = null;

	        //Create the CEsTransMgr with the options set in the object
	        objTransMgr = new CEsTransMgr(m_gArrOptString[0], m_gArrOptString[1], m_gArrOptString[2],gProgress, _m_pEsLogFile);

            //Do the Open Operation
            //Imports the ES data into the tree
            int nRetVal = objTransMgr.ProcessBlankedNode(gstrIpFilename, UniqueID,gstrDllName, ref gTreeBlankItem, 
                                                         NodeType, m_pEsProcOpt, ref melveTorObj);

	        //Clear the data EsTransMgr
	        objTransMgr.ClearDataObject();
	        objTransMgr = null;

	        return (nRetVal);
        }

        //Get the parameter from the outer world
        public void SetQuickViewAndModelNumberInfo(bool bIsQuickView, int ModelNumber)
        {
            int nIsQuickViewFlag = 0;
            if (bIsQuickView)
            {
                nIsQuickViewFlag = 1;
            }
            else
            {
                nIsQuickViewFlag = 0;
            }

            m_lQuickView = (nIsQuickViewFlag != 0);
            m_lModelNumber = ModelNumber;
        }

        //Return the log file object associated with this interop manager
        public CLogFile GetLogFileObject()
        {
            // The log object is created on first request and reused after that, so every manager
            // this object builds later shares it.
            if (_m_pEsLogFile == null)
            {
                _m_pEsLogFile = new CLogFile();
            }

            return (_m_pEsLogFile);
        }

        //Initializes the log file using the name and title settings in
        //the CLogFile object
        public bool InitLogFile(string gstrOutputFileName)
        {
            bool bIsSuccess = false; 
            // Returns false without touching the log unless the output name, AppName and
            // AppVersion are all non-empty.
            if (String.IsNullOrEmpty(gstrOutputFileName) == false && 
                String.IsNullOrEmpty(m_gArrOptString[0]) == false                
                && String.IsNullOrEmpty(m_gArrOptString[1]) == false)
            {
                // MR's can be written to the application log file.
               bIsSuccess = esInitLogFile(
                   gstrOutputFileName, 
                   m_gArrOptString[0], //AppName
                   m_gArrOptString[1]);//AppVersion
            }
            return (bIsSuccess);
        }

        /// <summary>
        /// After this runs the option array is null, so Open, ExportTo, ExportESTreeToFile and
        /// ProcessBlankedNode throw a NullReferenceException, as does InitLogFile with a non-empty
        /// name. The log object is dropped too, and GetLogFileObject then creates a new one.
        /// </summary>
        public void ClearData()
        {
            if (m_pEsProcOpt != null)
            {
                m_pEsProcOpt = null;
            }

            if (m_gArrOptString!= null)
            {
                for(int i=0; i < m_gArrOptString.Length ;i++)
                {
                    m_gArrOptString [i] = null;
                }
                m_gArrOptString = null;
            }

            if (_m_pEsLogFile != null)
            {
                _m_pEsLogFile = null;
            }
        }
        /// <summary>
        /// With disposing false nothing is released. CleanUp only drops managed references through
        /// ClearData.
        /// </summary>
        protected  virtual void Dispose( bool disposing )
        {
            if( disposing )
            {
            // Release the managed resources you added in
            // this derived class here.
            CleanUp();
            }
        }
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
