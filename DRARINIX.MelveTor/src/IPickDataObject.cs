using System;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// This Interface For PickList Data Object 
    /// </summary>
    public interface IPickDataObject
    {
        /// <summary>
        /// Gets The DataObjets
        /// </summary>
        /// <returns>Returns UnifiedInterop.PICKDATATYPE</returns>
        UnifiedInterop.PICKDATATYPE DATAOBJTYPE { get;}

    }
}
