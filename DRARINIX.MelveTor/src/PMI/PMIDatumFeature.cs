namespace DRARINIX.MelveTor.PMI
{
    /// <summary>
    /// Tree node of a datum feature PMI: a PMIItemNode whose data object holds that kind of PMI.
    /// </summary>
    public class PMIDatumFeature : PMIItemNode
    {
    }
}
