/*
 * Void callback type with no parameters; any matching parameterless method can be assigned.
 */
namespace DRARINIX.DisplayComponent
{
    public delegate void DelgatCloseSectionView();
}
