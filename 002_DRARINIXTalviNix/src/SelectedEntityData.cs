using NS_ENTITY;
using NS_EXCHANGE_CADDATA;
using NS_EXCHANGE_DATA;
using NS_IModelAdaptor;
using NS_IModelAdaptor_UI;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using System.Xml;
using NS_SDAI;
using NS_SDAIMODELHANDLING;
using NS_EXPRESS;
using NS_SDAI_PARMANAGER;
using NS_DRARINIX_SESSION;
using NS_LOG;
using NS_NEUTRALFILEFUNCTIONS;
using NS_SDAI_DICTIONARY;
using NS_SDAIPARTMODELVIEW;
using NS_SDAI_FILEOPERATION;
using NS_STRING;
using NS_HISTORY;
using NS_DMS_DICTIONARY;
using NS_SDAI_POPUP;
using NS_SDAI_DATACONTROLLER;
using NS_SDAI_POPUP_PARTMODEL;
using NS_SDAIPARTQUERY;
using System.Windows.Automation.Peers;
using NS_CREATEVIEW;
using NS_DESIGN_UTILITY;
using System.Windows.Controls.Primitives;
using NS_CSADAPTOR;
using DRARINIX_APP_FEATURES;
using DRARINIX_APP_FEATURES.SDAIPartObjViewerHelper;
using NS_SDAI_INDEXEDDATA;
using System.Collections.Concurrent;
using NS_EXPRESS_TO_DOTNET;
using DRARINIX_APP_FEATURES.PerformanceOptimizer;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using NS_VECTOR;
using Microsoft.Win32;
using DRARINIX.CCECADControls;
using Control = System.Windows.Forms.Control;
using DRARINIX;
using NS_CPDISPLAYUTILITY;
using Application = System.Windows.Forms.Application;
using DRARINIX.TalviNix.WPFUserControls;
using NS_VIEWGEOMETRY;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Links one selected model entity to its row in a WPF list view, so the row can be found again
    /// from the entity or the reverse.
    /// </summary>
    public class SelectedEntityData
    {
        /// <summary>
        /// This is the WPF ListViewItem, written out in full because the file also imports Windows
        /// Forms, where an unqualified name would be ambiguous.
        /// </summary>
        public System.Windows.Controls.ListViewItem ListViewItm { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Nothing here enforces uniqueness; callers that key on UniqueId must keep duplicates out
        /// themselves.
        /// </summary>
        public string UniqueId { get; set; }
    }
}
