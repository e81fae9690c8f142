// Stand-in for Infragistics' Infragistics.Win.Layout.GridBagLayoutAllowMoving (commercial WinForms library, served by no registry): whether a column may be moved.
namespace Infragistics.Win.Layout
{
    public enum GridBagLayoutAllowMoving
    {
        Default,
        None,
        AllowAll
    }
}
