namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// What a file dialog is opened for; FileDialogs picks its title, filters and Open/Save kind from it.
    /// </summary>
    public enum FILEDIALOGOPTION
    {
        FD_None,
        NONE,
        NO_OPTION,
        OPEN,
        IMPORT,
        SAVE,
        SAVEFILE,
        FILE_SAVE
    }
}
