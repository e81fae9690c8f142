// Stand-in for Infragistics' Infragistics.Win.ImagesCollection (commercial WinForms library, served by no
// registry): the images of a tree node, in the order they are shown.
using System.Collections.ObjectModel;

namespace Infragistics.Win
{
    public class ImagesCollection : Collection<object>
    {
    }
}
