/*
 * Eight PMI property keys with explicit values 0 through 7, exposed to COM clients through
 * ComVisible.
 */
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    public enum CCEPROPERTYKEY
    {

        PMI_PROP_ANCHOR_POINT = 0,
        
        PMI_PROP_NOTE_HAS_URL = 1,
       
        PMI_PROP_NORMAL_DIR = 2,
        
        PMI_PROP_APPROACH_DIR = 3,
       
        PMI_PROP_CLAMPING_DIR = 4,
       
        PMI_PROP_MEAS_DIR = 5,
       
        PMI_PROP_COORD_DIR = 6,
      
        PMI_PROP_MEAS_LEVEL = 7

    };
}
