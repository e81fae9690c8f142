/*
 * Declares a single-method contract for controls that can hand input focus onward.
 */
namespace DRARINIX.TalviNix.CCECADControls
{
    public interface IFeatureControl
    {
        void SetNextFocusTo();
    }
}
