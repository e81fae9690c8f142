/*
 * Relays method calls made on this object into events, so whichever side subscribed to those
 * events does the installation work in its handlers. SetInstallDetails stores the XML path and
 * other details and forwards them, while StartInstallation, IsInstallerBusy and KillInstaller each
 * raise their matching event. GetInstallationDetails hands back the stored XML path only when the
 * busy handler answers false. Every method does nothing, or returns a default, while its event has
 * no subscriber, so handlers must be attached before any calls are made.
 */
using System;
using System.Windows.Forms;

namespace WelvoZo
{
	/// <summary>
	/// The remote class that provides methods to perform installation from a remote location. 
	/// An object of this class is instantiated by a remote application on a remote location and 
	/// passed to the local computer where the class is accessed by using Remoting. Once the 
	/// local computer has the object, it will install the product as soon as this remote
	/// class dispatches the StartInstallation event.
	/// </summary>
	/// <remarks>
	/// This class must always be explicitly instantiated at the remote end.
	/// </remarks>
	public sealed class DRARINIXRemoteInstallObject : System.MarshalByRefObject 
	{
		
		#region Member Data
		
		// Remote events required to perform installation from the remote location.
		public event SetInstallationDetails m_setInstallationDetails;
		public event StartInstallation m_startInstallation;
		public event IsInstallerBusy m_isInstallerBusy;
		public event KillApplication m_killInstaller;
        
		
		// data variables for remote class
		private string m_strXMLFilePath;
		private bool m_bInstallCase;
		private string m_strAppName;
        private string m_ExePath;

		#endregion
	
		#region Constructor
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DRARINIXRemoteInstallObject(){}
		#endregion
		/// <summary>
		/// Initializer method.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			// Causes the object to live infinitely 
			return null;
		}
		
		/// <summary>
		/// Method to set the remote class to its initial start-up settings. This method must be called
		/// first before calling any other event trigger methods.
		/// </summary>
		public void SetInstallDetails(string strXMLFilPath, bool bInstallCase, string strAppName, string ExePath)
		{
			// The details are stored only when a handler is attached, so a call made before
			// subscribing leaves the fields unset and GetInstallationDetails later returns null
			// for the path.
			if(m_setInstallationDetails != null)
			{
			    m_ExePath = ExePath;
				m_strXMLFilePath = strXMLFilPath;
				m_bInstallCase = bInstallCase;
				m_strAppName = strAppName;

				// The handler receives the same four values just stored, so a handler may read the
				// arguments or call GetInstallationDetails later for the XML path.
				m_setInstallationDetails(strXMLFilPath, bInstallCase, strAppName, m_ExePath);
			}
		}
		
		/// <summary>
		/// This method, when called will dispatch the StartInstallation event to start
		/// the installation on the server end. Before invoking this method, invoke the method SetInstallDetails()
		/// to set the initial intallation details.
		/// </summary>
		public void StartInstallation()
		{
			if(m_startInstallation != null)
			{
				// The call returns only after every attached handler has run, so a long
				// installation step in a handler blocks the caller.
				m_startInstallation();
			}
		}

		/// <summary>
		/// This method, when called will initiate checking whether the installer on the local system is busy
		/// or not. This method is usually called for synchronization between remote and 
		/// local systems, after the remote class has completed its task of copying files
		/// and instructing installer on local system to take the call ahead with installation.
		/// </summary>
		/// <returns>True if the installer is busy, false otherwise.</returns>
		public bool IsInstallerBusy()
		{
			if(m_isInstallerBusy != null)
			{
				return m_isInstallerBusy();
			}
			// With no busy handler attached, the installer is reported as idle.
			return false;
		}
		
		/// <summary>
		/// This method, when called will ask the local installer to kill its process or to quit.
		/// </summary>
		public void KillInstaller()
		{
			if(m_killInstaller != null)
			{
				m_killInstaller();
			}
		}
		
		/// <summary>
		/// Returns the current XML path which will be set after calling SetInstallDetails method and 
		/// after completion of loading custom attributes properly. This method is used to recheck the XML change 
		/// if any taken place in the remote end after this object is being referenced and used in local end.
		/// </summary>
		/// <returns>The XML file path if the installer is not busy, null otherwise.</returns>
		public string GetInstallationDetails()
		{
			// With no busy handler attached, this returns null rather than the path, which is the
			// reverse of IsInstallerBusy treating that case as idle.
			if(m_isInstallerBusy != null)
			{
				if(m_isInstallerBusy() == false)
					return m_strXMLFilePath;
			}
			return null;
		}

        
		/// <summary>
		/// This method allows the remote user to check whether the installer on the local machine
		/// is exactly in the state to accept commands from the remote utility.
		/// </summary>
		/// <returns>Always 1.</returns>
		public int IsRemoteInstallerReady()
		{
			// The reply is constant, so it only shows that the call reached this object, not the
			// installer's actual state.
			return 1;
		}
	}
}
