/*
 * Declares callback signatures for transforming a clip plane by an offset and two angles, updating
 * section view data from a plane, and closing the section view.
 */
using DRARINIX.EnSuiteUIUtility;
namespace DRARINIX.TalviNix
{
    public delegate void DelegateTransformPlane(ClipPlane ClipInfo, double offset, double FirstAngle, double SecondAngle);

    public delegate void DelgatUpdateSectionViewData(ClipPlane ClipInfo);

    public delegate void DelgatCloseSectionView();

}
