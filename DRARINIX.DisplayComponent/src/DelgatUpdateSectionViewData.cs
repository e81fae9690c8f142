/*
 * Void callback type that passes one ClipPlane argument to the method it wraps.
 */
using DRARINIX.EnSuiteUIUtility;


namespace DRARINIX.DisplayComponent
{
    public delegate void DelgatUpdateSectionViewData(ClipPlane ClipInfo);
}
