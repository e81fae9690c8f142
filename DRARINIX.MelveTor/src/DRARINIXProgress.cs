/*
 * Exposes the progress dialog's status-message, verbose-message and completion calls as public
 * methods that pass their arguments straight to the base class.
 */
using DRARINIX.LorlaLio;

namespace DRARINIX.MelveTor
{
	public class DRARINIXProgress : DRARINIXProgressDialog
	{

		public void CustomizeStatusMessage(string status_message, int current_entity, int total_entity)
		{
			base.CustomizeStatusMessage(status_message, current_entity, total_entity);
		}

		public void CustomizeVerboseMessage(string verbose_message)
		{
			base.CustomizeVerboseMessage(verbose_message);
		}	
		
		public void ProcessCompleted()
		{
			base.ProcessCompleted();
		}
	}
}
