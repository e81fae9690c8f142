namespace DRARINIX.TalviNix
{
    /// <summary>Which documents the WPF compare dialog lists: the dialog's own kind (SELFDOC).</summary>
    public enum DOCSTATE
    {
        SELFDOC
    }
}
