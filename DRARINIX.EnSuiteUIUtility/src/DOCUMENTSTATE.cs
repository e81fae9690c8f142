namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>State of an open document.</summary>
    public enum DOCUMENTSTATE
    {
        NEW,
        OPEN,
        LIVE,
        NORMAL,
        READONLY,
        READ_WRITE,
        STANDALONE,
        QUICKVIEW,
        MODIFIED,
        MODIFIEDANDSAVED,
        SAVED,
        ISOPEN,
        ISMODIFIED,
        DIRTY,
        DISPLAY_DIRTY,
        CHANGED,
        CHANGED_AND_UPDATED,
        DOCUMENT_SNAPSHOTIMAGE,
        IDLE
    }
}
