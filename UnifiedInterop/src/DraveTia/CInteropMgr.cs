using System;
using DRARINIX.LorlaLio;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using UnifiedInterop;

namespace DRARINIX.DraveTia
{
    public partial class CInteropMgr : IDisposable
    {
        /// <summary>
        /// Processing options passed as is to every translator call; null again after ClearData.
        /// </summary>
        ValueType m_pEsProcOpt;
        string[] m_gArrOptString;
        bool m_lQuickView;
        int m_lModelNumber;
        CLogFile _m_pEsLogFile;
        long _m_tTimeStart;

        /*****************************************************************************
		 Public Internal Functions
	    *****************************************************************************/

        public CInteropMgr(string[] gArrOptions)
        {
            /*-----------------------------------------------------------------
             * Function         : Constructor
             * Description      : Initializes the class members.
             * Parameters       : gArrOptions - application name, application version,
             *                                  build date arguments.
             *-----------------------------------------------------------------
             */

            m_pEsProcOpt = null;
            m_gArrOptString = null;
            // Elements are copied one by one, so later changes to the caller's array do not reach
            // this object. A null gArrOptions throws here. Every CEsTransMgr receives indexes 0, 1
            // and 2 as application name, version and build date, so the array needs at least three
            // entries before any conversion runs.
            m_gArrOptString = new string[gArrOptions.Length];

            for (int iIter = 0; iIter < gArrOptions.Length; iIter++)
            {
                m_gArrOptString[iIter] = gArrOptions[iIter];
            }

            SetESProcessOptions();

            // GetCallingAssembly reports the assembly whose code called this constructor. Moving
            // this into a helper method in this assembly would make it report this assembly
            // instead.
            System.Reflection.Assembly callingAssembly = System.Reflection.Assembly.GetCallingAssembly();
            System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            GeneralUtility.DRARINIXSecurityCheck(callingAssembly, executingAssembly);

            this._m_tTimeStart = 0;
        }

        /*-----------------------------------------------------------------
         * Function         : SetAttributes
         * Description      : Sets attributes to be used to report to user.
         * Parameters       : gstr1 - Main scope of the message
         * Parameters       : gstr2 - Sub scope of the message
         * Return Value     : 0 - success
         *-----------------------------------------------------------------
         */
        public int SetAttributes(string gstr1, string gstr2)
        {
            SetESProcessOptions();
            CEsTransMgr.SetAttributes(gstr1, gstr2);
            return 0;
        }

        /*-----------------------------------------------------------------
         * Function         : Open
         * Parameters       : gstrIpFilename- Input File to be translated.
         * Parameters       : gProgress     - object for Status updates.
         * Parameters       : gTreeRootItem - return converted TreeNode object.
         * Parameters       : melveTorObj - Interface Exchange object pointer.
         * Return Value     : eStatus = EErrorCode::Success  - success
         *                  = EErrorCode::Failed   - some function failed
         *-----------------------------------------------------------------
         */
        public int Open(string gstrIpFilename, int lModelNumber, string gstrDllName, ICCEProgressDialog gProgress, UnifiedInterop.IDataExchange melveTorObj, ref IFileItemNode gTreeRootItem)
        {
            SetESProcessOptions();

            // new way
            string[] gArrOptString = m_gArrOptString;

            // Create an ES convertor object.
            CEsTransMgr pEsConvObject = new CEsTransMgr(gArrOptString[0], gArrOptString[1], gArrOptString[2], gProgress, _m_pEsLogFile);

            // The CEsTransMgr constructor made this object the static current manager, so progress
            // callbacks raised during the import reach gProgress. ClearDataObject then detaches
            // it, but only when ImportToTree returns normally.
            int iResult = pEsConvObject.ImportToTree(gstrIpFilename, gstrDllName, melveTorObj, ref gTreeRootItem, m_pEsProcOpt, lModelNumber);
            pEsConvObject.ClearDataObject();

            return iResult;
        }

        /*-----------------------------------------------------------------
         * Function         : ExportTo
         * Parameters       : gstrIpFilename - Input File to be exported into the other target filename.
         * Parameters       : gstrDllName    - Path of the DLL manager from COM HKEY_LOCAL_MACHINE registry.
         * Parameters       : gProgress      - object for Status updates.
         * Parameters       : gstrOpFilename - Output filename to be exported.
         * Return Value     : eStatus = EErrorCode::Success  - success
         *                  = EErrorCode::Failed   - some function failed
         *-----------------------------------------------------------------
         */
        public int ExportTo(string gstrIpFilename, string gstrDllName, ICCEProgressDialog gProgress, ref string gstrOpFilename, int outputfileType)
        {
            // The target format selects the options here; the general options call is not made.
            GetESProcessOption(outputfileType);

            // new way
            string[] gArrOptString = m_gArrOptString;
            // Create an ES conversion object.
            CEsTransMgr pEsConvObject = new CEsTransMgr(gArrOptString[0], gArrOptString[1], gArrOptString[2], gProgress, _m_pEsLogFile);

            int iResult = pEsConvObject.TranslateFile(gstrIpFilename, gstrOpFilename, gstrDllName, m_pEsProcOpt,outputfileType);
            pEsConvObject.ClearDataObject();

            return iResult;
        }

        /*-----------------------------------------------------------------
         * Function         : CInteropMgr::ExportESTreeToFile
         * Parameters       : gTreeRootItem - Input tree to be exported to File....
         * Parameters       : gstrDllName    - Path of the DLL manager from COM HKEY_LOCAL_MACHINE registry.
         * Parameters       : gExchangeObj   - Exchange Object with which we need to exchange the data.
         * Parameters       : gProgress      - object for Status updates.
         * Parameters       : gstrOpFilename - Output filename to be exported.
         * Return Value     : eStatus = EErrorCode::Success  - success
         *                  = EErrorCode::Failed   - some function failed
         *-----------------------------------------------------------------
         */
        public int ExportESTreeToFile(IFileItemNode gTreeRootItem, string gstrDllName, UnifiedInterop.IDataExchange gExchangeObj,
                                          int lFormat, int lVersionData,
                                          ICCEProgressDialog gProgress, ref string gstrOpFilename, int outputfileType)
        {
            // A negative outputfileType means save-as. General options are set, and
            // SetOutputOptionsForSaveAs may rewrite gstrOpFilename, which is passed by ref, before
            // the export uses it.
            if (outputfileType < 0)
            {
                SetESProcessOptions();
                SetOutputOptionsForSaveAs(gTreeRootItem, ref gstrOpFilename);
            }
            else
            {
                GetESProcessOption(outputfileType);
            }

            // new way
            string[] gArrOptString = m_gArrOptString;

            // Create an ES conversion object.
            CEsTransMgr pEsConvObject = new CEsTransMgr(
                gArrOptString[0],
                gArrOptString[1],
                gArrOptString[2],
                gProgress, _m_pEsLogFile);

            int iResult = pEsConvObject.ExportFromTree(gTreeRootItem, gstrDllName, gExchangeObj,
                                                       lFormat, lVersionData, ref gstrOpFilename, m_pEsProcOpt);

            pEsConvObject.ClearDataObject();
            return iResult;
        }

        #region "Multi-Model support for loading ES Model in DRARINIX"

        /// <summary>
        /// This is a static call that needs no progress dialog. eConfigDetail and arrModelList are
        /// filled through ref.
        /// </summary>
        public int GetConfigurationDetails(string gstrInFilename, string gstrDllName, ref int eConfigDetail, ref string[] arrModelList)
        {
            SetESProcessOptions();
            return CEsTransMgr.GetConfigurationDetails(gstrInFilename, gstrDllName, ref eConfigDetail, ref arrModelList);
        }

        public int FreeConfigurationDetails(string gstrDllName)
        {
            SetESProcessOptions();
            return CEsTransMgr.FreeConfigurationDetails(gstrDllName);
        }

        #endregion "Multi-Model support for loading ES Model in DRARINIX"

        #region ES Unit

        public Es_UnitImpl IsFileUnitRequired(string gstrDllPath)
        {
            SetESProcessOptions();
            return CEsTransMgr.IsFileUnitRequired(gstrDllPath);
        }

        /// <summary>
        /// The unit is kept in a static field of CEsTransMgr. It applies to every later conversion
        /// from any CInteropMgr until it is set again.
        /// </summary>
        public void SetFileUnit(Es_FileUnit eFileUnit)
        {
            SetESProcessOptions();
            CEsTransMgr.SetFileUnit(eFileUnit);
        }

        public int ProcessBlankedNode(String gstrIpFilename, int UniqueID,
                                         String gstrDllName,
                                        ICCEProgressDialog gProgress,ref  UnifiedInterop.ITreeNode gTreeBlankItem,  
                                        NODETYPE NodeType, ref UnifiedInterop.IDataExchange melveTorObj)
        {
            // new way
            string[] gArrOptString = m_gArrOptString;

            // Create an ES convertor object.
            CEsTransMgr pEsConvObject = new CEsTransMgr(gArrOptString[0], gArrOptString[1], gArrOptString[2], gProgress, _m_pEsLogFile);

            // No options call is made first, so m_pEsProcOpt holds whatever the previous call
            // left, or null after ClearData.
            int iResult = pEsConvObject.ProcessBlankedNode(gstrIpFilename, UniqueID, gstrDllName, ref gTreeBlankItem, NodeType, m_pEsProcOpt, ref melveTorObj);
            pEsConvObject.ClearDataObject();

            return iResult;
        }
        #endregion

        public void SetQuickViewAndModelNumberInfo(bool bIsQuickView, int ModelNumber)
        {
            m_lQuickView = (bIsQuickView ? true : false);
            m_lModelNumber = ModelNumber;
        }
        #region "Log File Functions"

        public CLogFile GetLogFileObject()
        {
            // The log file is created on first request and then shared by reference with every
            // CEsTransMgr built later. Conversions started before this call receive a null log
            // file.
            if (_m_pEsLogFile == null)
            {
                _m_pEsLogFile = new CLogFile();
            }

            return _m_pEsLogFile;
        }

        public bool InitLogFile(string gstrOutputFileName)
        {
            // Needs a non-empty output name plus application name and version, otherwise returns
            // false without touching the log. After ClearData the option array is null and this
            // throws.
            if (!string.IsNullOrEmpty(gstrOutputFileName) && !string.IsNullOrEmpty(m_gArrOptString[0]) &&
           !string.IsNullOrEmpty(m_gArrOptString[1]))
            {
                // Initializes the logging file.
                return esInitLogFile(gstrOutputFileName, m_gArrOptString[0],
                        m_gArrOptString[1]);
            }
            else
                return false;
        }

        #endregion "Log File Functions"

        /// <summary>
        /// After this, any method that indexes m_gArrOptString throws, so the object cannot run
        /// further conversions. The log file reference is only dropped here, not closed.
        /// </summary>
        public void ClearData()
        {
            if (m_pEsProcOpt != null)
            {
                m_pEsProcOpt = null;
            }

            if (m_gArrOptString != null)
            {
                for (int iIter = 0; iIter < m_gArrOptString.Length; iIter++)
                {
                    m_gArrOptString[iIter] = null;
                }
                m_gArrOptString = null;
            }

            if (_m_pEsLogFile != null)
            {
                _m_pEsLogFile = null;
            }
        }

        #region IDisposable Members

        // Dispose() calls Dispose(true).
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // get rid of managed resources
                ClearData();
            }
        }

        /// <summary>
        /// There is no finalizer. ClearData releases only managed references, so it runs only
        /// through Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
