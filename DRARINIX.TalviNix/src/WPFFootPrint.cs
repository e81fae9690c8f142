using System.Web.UI;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.TalviNix.WPFUserControls;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.DisplayUtility;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using Infragistics.Win.Misc;
using Button = System.Windows.Controls.Button;
using CheckBox = System.Windows.Controls.CheckBox;
using TextBox = System.Windows.Controls.TextBox;

namespace DRARINIX.TalviNix
{
    public partial class WPFFootPrint
    {
    }
}
