// Stand-in for ExtendedWebBrowser2.ExtendedWebBrowser (a WebBrowser with extra events; served by no registry).
// The web documents use only the events and calls that System.Windows.Forms.WebBrowser already has
// (Navigate, GoBack, GoForward, Stop, Refresh, print preview, ProgressChanged, NewWindow, ...), so
// the stand-in is the framework's WebBrowser itself.
using System.Windows.Forms;

namespace ExtendedWebBrowser2
{
    public class ExtendedWebBrowser : WebBrowser
    {
    }
}
