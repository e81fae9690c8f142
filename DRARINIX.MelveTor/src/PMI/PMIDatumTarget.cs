namespace DRARINIX.MelveTor.PMI
{
    /// <summary>
    /// Tree node of a datum target PMI: a PMIItemNode whose data object holds that kind of PMI.
    /// </summary>
    public class PMIDatumTarget : PMIItemNode
    {
    }
}
