// Stand-in for Infragistics' Infragistics.Win.Misc.GroupBoxHeaderPosition (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.Misc
{
    public enum GroupBoxHeaderPosition
    {
        Default, TopInsideBorder, TopOnBorder, TopOutsideBorder, LeftInsideBorder, LeftOnBorder, RightInsideBorder, RightOnBorder, BottomInsideBorder, BottomOnBorder
    }
}
