/*
 * Runs one translator operation per method. Each method turns the boxed options into an
 * ES_ProcessOptions value, calls the matching EsTranslator method with the DLL name, the unit and
 * the two held callbacks, and passes the returned code through LogResult. A result of 0 counts as
 * success; any other code is logged as a failure and returned unchanged. The static configuration
 * methods call the translator directly and write nothing to the log.
 */
using System;
using System.IO;
using UnifiedInterop;
using DRARINIX.DraveTia;
using Translator;

/// <summary>
/// The translator calls: each hands the processing options, the file unit and the static status
/// and verbose callbacks to the translator named by gstrDllName, and logs the outcome in the log
/// file when one was given.
/// </summary>
unsafe partial class CEsTransMgr
{
    // Held for the life of the process, so the translator's callbacks stay valid.
    static readonly StatusMessage _m_gStatusCallback = CB_StatusMessage;
    static readonly VerboseMessage _m_gVerboseCallback = CB_VerboseMessage;

    public int ImportToTree(string gstrIpFilename, string gstrDllName, IDataExchange melveTorObj, ref IFileItemNode gTreeRootItem, ValueType pEsProcOpt, int lModelNumber)
    {
        // The options are a struct, so this is a copy. The model number set next, and whatever the
        // translator writes back through ref, stay in this call and never reach the caller's boxed
        // value.
        ES_ProcessOptions esProcOpt = GetProcessOptions(pEsProcOpt);
        esProcOpt.ModelNumber = lModelNumber;
        // The status text carries only the file name, while the log entry below carries the whole
        // path.
        _m_gstrMainMsg = "Reading " + Path.GetFileName(gstrIpFilename);

        int iResult = EsTranslator.ImportToTree(gstrDllName, gstrIpFilename, melveTorObj, ref esProcOpt, _m_eFileUnit,
                                                _m_gStatusCallback, _m_gVerboseCallback, out gTreeRootItem);
        return LogResult(iResult, "Reading " + gstrIpFilename);
    }

    public int TranslateFile(string gstrIpFilename, string gstrOpFilename, string gstrDllName, ValueType pEsProcOpt, int outputfileType)
    {
        ES_ProcessOptions esProcOpt = GetProcessOptions(pEsProcOpt);
        _m_gstrMainMsg = "Translating " + Path.GetFileName(gstrIpFilename);

        int iResult = EsTranslator.TranslateFile(gstrDllName, gstrIpFilename, gstrOpFilename, outputfileType, ref esProcOpt, _m_eFileUnit,
                                                 _m_gStatusCallback, _m_gVerboseCallback);
        return LogResult(iResult, "Translating " + gstrIpFilename);
    }

    public int ExportFromTree(IFileItemNode gTreeRootItem, string gstrDllName, IDataExchange gExchangeObj, int lFormat, int lVersionData,
                              ref string gstrOpFilename, ValueType pEsProcOpt)
    {
        ES_ProcessOptions esProcOpt = GetProcessOptions(pEsProcOpt);
        _m_gstrMainMsg = "Saving " + Path.GetFileName(gstrOpFilename);

        int iResult = EsTranslator.ExportFromTree(gstrDllName, gTreeRootItem, gExchangeObj, lFormat, lVersionData, gstrOpFilename,
                                                  ref esProcOpt, _m_gStatusCallback, _m_gVerboseCallback);
        return LogResult(iResult, "Saving " + gstrOpFilename);
    }

    public int ProcessBlankedNode(string gstrIpFilename, int UniqueID, string gstrDllName, ref ITreeNode gTreeBlankItem, NODETYPE NodeType,
                                  ValueType pEsProcOpt, ref IDataExchange melveTorObj)
    {
        ES_ProcessOptions esProcOpt = GetProcessOptions(pEsProcOpt);
        // Unlike the other instance calls, this sets no status text and passes no unit or
        // callbacks; the outcome is still logged as a read.
        int iResult = EsTranslator.ProcessBlankedNode(gstrDllName, gstrIpFilename, UniqueID, gTreeBlankItem, NodeType, ref esProcOpt, melveTorObj);
        return LogResult(iResult, "Reading " + gstrIpFilename);
    }

    public static int GetConfigurationDetails(string gstrInFilename, string gstrDllName, ref int eConfigDetail, ref string[] arrModelList)
    {
        CONFIGURATION_DETAIL eDetail;
        int iResult = EsTranslator.GetConfigurations(gstrDllName, gstrInFilename, out eDetail, out arrModelList);
        // The enum is handed back as its int value, since the caller's parameter is an int.
        eConfigDetail = (int)eDetail;
        return iResult;
    }

    public static int FreeConfigurationDetails(string gstrDllName)
    {
        return EsTranslator.FreeConfigurations(gstrDllName);
    }

    public static Es_UnitImpl IsFileUnitRequired(string gstrDllPath)
    {
        return EsTranslator.GetUnitImplementation(gstrDllPath);
    }

    // Options not set yet (or dropped by ClearData) are all zero: nothing selected.
    static ES_ProcessOptions GetProcessOptions(ValueType pEsProcOpt)
    {
        return pEsProcOpt is ES_ProcessOptions ? (ES_ProcessOptions)pEsProcOpt : new ES_ProcessOptions();
    }

    int LogResult(int iResult, string gstrStep)
    {
        if (_m_pLogFile != null)
        {
            // For example, code 3 on a read of part.stp logs "Reading part.stp: failed (3)", and
            // code 0 logs "Reading part.stp: done". With no log file the code is only returned.
            _m_pLogFile.SetText(gstrStep + (iResult == 0 ? ": done" : ": failed (" + iResult + ")"), TEXT_ALIGNMENT.ALIGN_LEFT, false);
        }
        return iResult;
    }
}
