namespace DRARINIX.MelveTor
{
    /// <summary>
    /// INodeDataObject
    /// </summary>
    public interface INodeDataObject
    {

        /// <summary>
        /// This Method Returns The NodeTypes
        /// </summary>
        /// <returns>Returns UnifiedInterop.NODETYPE</returns>
        UnifiedInterop.NODETYPE GetNodeType();

        /// <summary>
        /// This Method Sets The IPickDataObject
        /// </summary>
        /// <param name="DataTag">int input  parameter</param>
        /// <returns>Returns IPickDataObject</returns>
        IPickDataObject GetEntityData(int DataTag);

    }
}
