namespace DRARINIX.MelveTor.PMI
{
    /// <summary>
    /// Tree node of a note PMI: a PMIItemNode whose data object holds that kind of PMI.
    /// </summary>
    public class PMINote : PMIItemNode
    {
    }
}
