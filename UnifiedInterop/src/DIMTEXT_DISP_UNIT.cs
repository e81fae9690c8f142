using System.Runtime.InteropServices;
namespace UnifiedInterop
{
	[ComVisible(true)]
    public enum DIMTEXT_DISP_UNIT
	{
		/// <summary>
		/// Only a zero value is defined.
		/// </summary>
		DIMTEXTUNIT_NONE = 0,
		// Names the feature tools (002) use.
		DRARINIX_DIM_TXT_DISP_UNIT_CUR = 1,
	};
}
