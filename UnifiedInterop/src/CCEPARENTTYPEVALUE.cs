/*
 * COM-visible enum of four parent type codes, given explicit values 0 through 3.
 */
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    public enum CCEPARENTTYPEVALUE
    {
        DRARINIX_TYPE = 0,

        DRARINIX_GDT_TYPE = 1,

        DRARINIX_WELD_TYPE = 2,

        DRARINIX_ESNOTE_TYPE = 3
    };
}
