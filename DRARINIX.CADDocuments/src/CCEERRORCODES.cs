namespace DRARINIX.CADDocuments
{
    /// <summary>Result codes of the document's file operations; failures share the translator's numbers (ErrorValues).</summary>
    enum CCEERRORCODES
    {
        NOERROR = 0,
        FILE_WRITE_ERROR = ErrorValues.DRARINIX_ERR_OUTPUTFILE_NOTCREATED
    }
}
