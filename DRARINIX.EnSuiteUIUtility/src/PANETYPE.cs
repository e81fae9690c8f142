namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The kinds of pane; a container holds one TREE pane at most.</summary>
    public enum PANETYPE
    {
        TREE,
        PT_EXPLORERBARPANE,
        FILEORGANIZER,
        COUNT
    }
}
