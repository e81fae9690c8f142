namespace DRARINIX.MelveTor.PMI
{
    /// <summary>
    /// Tree node of a surface roughness symbol PMI: a PMIItemNode whose data object holds that kind of PMI.
    /// </summary>
    public class PMIRoughnessSymbol : PMIItemNode
    {
    }
}
