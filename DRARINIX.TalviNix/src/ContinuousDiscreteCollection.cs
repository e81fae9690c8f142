/*
 * Plain data holder pairing two settable string properties, a display label value and an item
 * height, with no logic.
 */
using System.Windows.Controls;
using System.Windows.Forms;


namespace DRARINIX.TalviNix
{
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
