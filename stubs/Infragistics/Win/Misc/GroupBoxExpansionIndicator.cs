// Stand-in for Infragistics' Infragistics.Win.Misc.GroupBoxExpansionIndicator (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.Misc
{
    public enum GroupBoxExpansionIndicator
    {
        Far
    }
}
