/*
 * Subclasses UltraTabControl without adding or changing any behavior.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;

namespace DRARINIX.LorlaLio
{
    public class DRARINIXTabControl : UltraTabControl
    {
    }
}
