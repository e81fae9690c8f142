using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.Drivers
{
	public partial class Session
	{
		/// <summary>
		/// The kernel's error handler: the failing call goes on to return the error's code to its
		/// caller, which decides what to do.
		/// </summary>
		unsafe ERROR.code_t PKErrorHandler(ERROR.sf_t* error)
		{
			return error->code;
		}
	}
}
