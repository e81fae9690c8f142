namespace DRARINIX.Drivers
{
	/// <summary>
	/// Defines the delegate prototype of the delegate to be called when GL tag is changed.
	/// </summary>
	public delegate void DelegateGLPSTag(uint GlPsTag, int PSTag);
}
