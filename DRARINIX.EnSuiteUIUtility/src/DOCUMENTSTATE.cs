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
        IDLE,
        // Names the feature tools (002) use.
        INMEMORY = 200,
        inActive,
        Modified = MODIFIED,
        DATAMODIFIED = MODIFIED,
        IN_MEMORY = INMEMORY,
        NEWCREATED = NEW,
        DATACOMMITED = SAVED,
        // Names the assembly and annotation tools (002) use: the state a tool's change sets,
        // the state of a new, unsaved document that it leaves as it is, and the state of a
        // document a tool opens.
        DRARINIX_DIRTY = MODIFIED, CHANGES_PENDING_SAVE = MODIFIED, INTENSIVE = MODIFIED, DS_2D_REVIEW = MODIFIED,
        CAD_TO_MODIFIED = MODIFIED, DS_UPDATED = MODIFIED, COMPLETED = MODIFIED, DS_EDITED = MODIFIED,
        dsMODIFIED = MODIFIED, IsModified = MODIFIED,
        DRARINIX_UNSAVED_DATA = NEW, NEW_FILE_PENDING_SAVE = NEW, BUSY = NEW, DS_REVIEW = NEW, CAD_MODIFIED = NEW,
        DS_EMPTY = NEW, INPROCESS = NEW, DS_NEW = NEW, UNSAVED = NEW,
        dsNOTHING = NORMAL, FILE_OPENED = OPEN, DOCUMENTSTATE_OPEN = OPEN,
        // Names the analysis tools (002) use. The state a tool's change sets, a document a tool opens, an unmodified document, and a new image document.
        DWG_STATE_MODIFIED = MODIFIED, TREE_FORMED = MODIFIED, READ_ONLY = READONLY, LOADED = OPEN, EDSTATE_LOADED = OPEN,
        CLEAN = NORMAL, TEMP = NEW, CAD_DOCUMENT_LOCKED = NEW,
    }
}
