namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A document the shell's Print command can print.</summary>
    public interface IPrintableDocument
    {
        void PrintDocument();
    }
}
