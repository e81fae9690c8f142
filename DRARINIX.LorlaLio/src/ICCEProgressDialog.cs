/*
 * Progress-reporting contract whose three members carry fixed DispIds 1 to 3, so dispatch-based
 * callers address each member by number.
 */
using System.Runtime.InteropServices;

namespace DRARINIX.MelveTor
{
    public interface ICCEProgressDialog
    {
        [DispId(1)]
        void CustomizeStatusMessage([In] string status_message, [In] int current_entity, [In] int total_entity);

        [DispId(2)]
        void CustomizeVerboseMessage([In] string verbose_message);

        [DispId(3)]
        void ProcessCompleted();
    }
}
