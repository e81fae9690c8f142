/*
 * Turns an integer error code from the translator into a sentence for the user. The code is cast
 * to ErrorValues and matched against the known members, and anything unmatched gets a generic
 * save-failure message.
 */
using System;

namespace DRARINIX.CADDocuments
{
    /// <summary>The message shown for a translator's error code (ErrorValues).</summary>
    static class ErrorInfo
    {
        public static string GetErrorMessage(int errorCode)
        {
            // Casting an int to an enum never throws in C#, so codes with no named member still
            // reach the switch and simply match no case.
            switch ((ErrorValues)errorCode)
            {
                case ErrorValues.DRARINIX_ERR_INPUTFILE_NOTEXIST: return "The input file does not exist.";
                case ErrorValues.DRARINIX_ERR_INPUTFILE_NOREAD: return "The input file cannot be read.";
                case ErrorValues.DRARINIX_ERR_INPUTFILE_INVALID: return "The input file is not valid.";
                case ErrorValues.DRARINIX_ERR_INPUTFILE_NOTSPECIFIED: return "No input file is given.";
                case ErrorValues.DRARINIX_ERR_INPUTFILE_PROBLEM: return "The input file could not be processed.";
                case ErrorValues.DRARINIX_ERR_OUTPUTFILE_INVALID: return "The output file name is not valid.";
                case ErrorValues.DRARINIX_ERR_OUTPUTFILE_NOTCREATED: return "The output file could not be created.";
                case ErrorValues.DRARINIX_ERR_WORKDIR_NO_WRITEACCESS: return "The working folder cannot be written.";
                case ErrorValues.DRARINIX_ERR_ENTITIES_NOTEXIST: return "The file holds no entities of the selected types.";
                case ErrorValues.DRARINIX_ERR_VERSION_UNSUPPORT: return "The file version is not supported.";
                case ErrorValues.DRARINIX_ERR_FILE_SHARE_VIOLATION: return "The file is in use by another program.";
                case ErrorValues.DRARINIX_ERR_FAILED_LOAD_TOOLKIT: return "The translator could not be loaded.";
                case ErrorValues.DRARINIX_ERR_LICENSE_NOTFOUND: return "No licence for the translator was found.";
                // Any value not matched above, including values outside the enum, ends here with
                // the raw number appended, so a code n reads "(error n)".
                default: return "The file could not be saved (error " + errorCode + ").";
            }
        }
    }
}
