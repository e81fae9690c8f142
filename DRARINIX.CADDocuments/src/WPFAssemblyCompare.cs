using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// The assembly compare document the WPF compare dialog opens (DOCUMENTTYPE.WPFASSEMBLYCOMPARE):
    /// the same comparison of the two indented BOMs as AssemblyCompare's.
    /// </summary>
    public class WPFAssemblyCompare : AssemblyCompare
    {
        public override short GetDocumentType()
        {
            return DOCUMENTTYPE.WPFASSEMBLYCOMPARE;
        }
    }
}
