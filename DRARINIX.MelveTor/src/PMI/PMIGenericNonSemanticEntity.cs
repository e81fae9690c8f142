namespace DRARINIX.MelveTor.PMI
{
    /// <summary>
    /// Tree node of a non-semantic PMI (display geometry only): a PMIItemNode.
    /// </summary>
    public class PMIGenericNonSemanticEntity : PMIItemNode
    {
        /// <summary>
        /// Moves the PMI by the transformation, as the other PMI nodes are moved.
        /// </summary>
        public bool MovePMIGenericNonSemanticEntity(double[,] TransMatrix)
        {
            return MovePMIReferenceEntities(TransMatrix);
        }
    }
}
