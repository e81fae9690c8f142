using System.Windows.Controls;
using System.Windows.Forms;
using NS_DRARINIX_SESSION;
using NS_DMS_DICTIONARY;
using NS_SDAIPARTQUERY;
using NS_SDAI_ENTITYDEFINITION;
using NS_IMAGE_UTILITY;


namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Plain holder with no validation; both values are strings, so ItemHeight is never parsed or
    /// checked here and may be null.
    /// </summary>
    public class ContinuousDiscreteCollection
    {
        public string DisplayLabelValue
        {
            get;
            set;
        }
        public string ItemHeight
        {
            get;
            set;
        }
    }
}
