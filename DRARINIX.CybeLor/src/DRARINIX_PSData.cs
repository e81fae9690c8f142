namespace DRARINIX.CybeLor
{
    /// <summary>
    /// PickData object is used to transfer the pick information of a PS entity.
    /// </summary>
    public class DRARINIX_PSData : MelveTor.IPickDataObject
    {
        #region IPickDataObject Members

        /// <summary>
        /// Stays at the enum's default value until SetPickDataType is called, so an entity that is
        /// neither topology nor a body is reported with that default.
        /// </summary>
        UnifiedInterop.PICKDATATYPE m_pickDataType;
        public void SetPickDataType(UnifiedInterop.PICKDATATYPE dataType)
        {
            this.m_pickDataType = dataType;
        }
        public UnifiedInterop.PICKDATATYPE DATAOBJTYPE
        {
            get
            {
                return m_pickDataType;
            }
        }

        #endregion
    }
    }
