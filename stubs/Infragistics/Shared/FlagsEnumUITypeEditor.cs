// Stand-in for Infragistics' Infragistics.Shared.FlagsEnumUITypeEditor (commercial WinForms library, served by no
// registry): the design-time editor of flags properties; at run time it is only named in attributes.
using System.Drawing.Design;

namespace Infragistics.Shared
{
    public class FlagsEnumUITypeEditor : UITypeEditor
    {
    }
}
