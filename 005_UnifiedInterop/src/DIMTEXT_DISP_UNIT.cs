using System.Runtime.InteropServices;
namespace UnifiedInterop
{
	[ComVisible(true)]
    public enum DIMTEXT_DISP_UNIT
	{
		/// <summary>
		/// Only a zero value is defined.
		/// </summary>
		DIMTEXTUNIT_NONE = 0
	};
}
