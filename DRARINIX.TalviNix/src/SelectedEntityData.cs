/*
 * Holds data for one selected entry: the WPF list item it belongs to, a display name and a unique
 * id. All three are settable with no validation.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using System.Xml;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;
using System.Collections.Concurrent;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using Microsoft.Win32;
using Control = System.Windows.Forms.Control;
using DRARINIX;
using Application = System.Windows.Forms.Application;
using DRARINIX.TalviNix.WPFUserControls;

namespace DRARINIX.TalviNix
{
    public class SelectedEntityData
    {
        /// <summary>
        /// Fully qualified because the imported Windows Forms namespace also defines a ListViewItem
        /// type, so the short name would be ambiguous.
        /// </summary>
        public System.Windows.Controls.ListViewItem ListViewItm { get; set; }
        public string DisplayName { get; set; }
        public string UniqueId { get; set; }
    }
}
