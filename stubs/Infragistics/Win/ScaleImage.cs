// Stand-in for Infragistics' Infragistics.Win.ScaleImage (commercial WinForms library, served by no registry): when a picture is scaled to its box.
namespace Infragistics.Win
{
    public enum ScaleImage
    {
        Never,
        OnlyWhenNeeded,
        Always
    }
}
