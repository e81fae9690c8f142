/*
 * Opens 3D CAD-family files into a model tree held in m_RootNode, choosing a route by document
 * subtype. Parasolid files go through the interop manager's translator. Other digitizer and
 * limited-plus files go through an external translation that writes object folders, which
 * ProcessFileFromExtractedFolders then reads back. ES3D archives are unpacked, version-checked
 * and, if needed, migrated before the same folder read, and point-cloud files are read straight
 * into a file node with one point-cloud child. The progress window, m_DataExchange, DocumentMode
 * and modelNumber are shared across these methods. The error handlers can switch between
 * quick-view and model mode, rebuild m_DataExchange and re-enter the processing method
 * recursively.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Infragistics.Win.UltraWinTree;
using System.Linq;
using System.Xml;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIXDocMgr = DRARINIX.EnSuiteUIUtility;
using DRARINIXEsInterOp = DRARINIX.DraveTia;
using UIOpAccess;

namespace DRARINIX.CADDocuments
{
	/// <remarks>Document information for CAD 3D files</remarks>
	public class CAD3dFormat : CadFileFormatBase, DRARINIXDocMgr.IFileFormatProcessor
	{
		/// <summary>
		/// Set to true just before DisplayUIOPErrorMessage re-enters ProcessViaUIOp in the other
		/// mode. If a -1000 failure, or a -50 failure for one of the listed types, arrives while it
		/// is set, the handler reports "Unable to open" and clears it, so the translation is
		/// retried at most once per chain of failures.
		/// </summary>
		private bool m_bAlreadyTriedBothModes = false;

		#region CONSTRUCTOR

		/// <summary>
		/// The path is passed to the base constructor, and this class adds no setup of its own.
		/// </summary>
		public CAD3dFormat(string file) : base(file)
		{

		}
		#endregion
		#region ABSTRACT FUNCTIONS IMPLEMENTATION

		/// <summary>
		/// Returns false without doing anything when the file type is null or the subtype is not
		/// one of the four handled here. For example, eFileType "JT" with subtype CAD3DIGITIZER
		/// takes the ProcessViaUIOp route, and "PARASOLID" takes ProcessCADfile. Only the digitizer
		/// and limited-plus routes reset the processor on failure; ES3D and cloud failures return
		/// false as they are.
		/// </summary>
		public bool ProcessFile()
		{
			bool retVal = false;
			if (base.FileInformation.eFileType != null)
			{
				switch (FileInformation.eCadDocSubType)
				{
					case DRARINIXDocMgr.CADDOCSUBTYPE.CAD3DIGITIZER:
					case DRARINIXDocMgr.CADDOCSUBTYPE.CAD3DLIMITEDPLUS:
						// This is an exact, case-sensitive string match, so any other spelling is
						// sent to the external translation route.
						if (base.FileInformation.eFileType == "PARASOLID")
						{
							retVal = ProcessCADfile();
						}
						else
						{
							retVal = ProcessViaUIOp();
						}
						// The result may come from a recursive retry started inside an error
						// handler, so the reset runs only on the outcome of the whole chain.
						if (!retVal)
						{
							// Reset the format processer.
							ResetFormatProcesser();
						}
						break;

					case DRARINIXDocMgr.CADDOCSUBTYPE.ES3D:
						retVal = ProcessES3Dfile();
						break;

					case DRARINIXDocMgr.CADDOCSUBTYPE.CLOUDPOINT:
						retVal = ProcessCloudfile();
						break;
					default:
						break;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Returns true whenever an empty product structure is requested, even if every entity
		/// filter is off. It returns false only when that flag and all five entity flags (solids,
		/// sheets, wireframe, points, facets) are off.
		/// </summary>
		private bool CheckProcessOptions()
		{
			DRARINIXDocMgr.LoadSettings.LoadCADSettings loadSettings = DRARINIXDocMgr.LoadSettings.m_LoadSettings.loadCADSettings;
			if (loadSettings.EmptyProductStructure)
				return true;
			if ((!loadSettings.Solids) && (!loadSettings.Sheets) && (!loadSettings.Wireframe) && (!loadSettings.Points) && (!loadSettings.Facets))
				return false;

			return true;
		}

		/// <summary>
		/// Steps run in this order: option check, partition setup in model mode, translator lookup,
		/// units, mode and model number, progress window, licence, optional log file, base XML
		/// load, open, then tree building. Each step can stop with false. A missing translator and
		/// a cancelled model choice stop silently, with no message. A non-zero status from Open is
		/// handed to DisplayErrorMessage, whose result (which may be a retry's result) is returned.
		/// </summary>
		private bool ProcessCADfile()
		{
			string strMsg;
			// First check whether any option for Process is selected or not
			if (!CheckProcessOptions())
			{
				strMsg = "None of the entity process options is selected. To view/change the entity filters for viewing the file, please go to Configure -> Settings -> Load Tab -> Process.";
				GeneralUI.ActivateErrorMsgWnd(Application as Form, Application.GetApplicationName(), "File Open", strMsg);
				return false;
			}
			// Quick-view mode skips creating the session and partition here.
			if (DocumentMode == DRARINIXDocMgr.DOCUMENTMODE.MODELMODE)
				CreatePSSessionAndPartition();

			string transDll = null;
			if (base.FileInformation.eFileType != null)
				transDll = CADDocumentBase.GetTranslateToPSDll(base.FileInformation.eFileType);

			// Fails silently here, without a message, when no translator is found for the file
			// type.
			if (transDll == null)
				return false;
			DRARINIXEsInterOp.CInteropMgr iopMgr = GetInteropMgrObject();

			// Set the unit for translation if unit is not required by translator
			SetUnitsForTranslation(iopMgr, transDll);

			// QuickView/ModelView mode preference for translation
			/* Apply following conditions.
			* Mode     Required     Not-Required
			*  QVM         QVM          QVM
			*  MVM         MVM          MVM       */
			if (DocumentMode == DRARINIXDocMgr.DOCUMENTMODE.QUICKVIEWMODE)
			{
				// Set QV building for this file
				iopMgr.SetQuickViewAndModelNumberInfo(true, -1);

				// Always file type is Tess
				FileInformation.eDocType = DRARINIXDocMgr.DOCUMENTTYPE.TESSELATION;
			}
			else
			{
				// Set not to build QV , setting MN will set QV to false
				FileInformation.eDocType = DRARINIXDocMgr.DOCUMENTTYPE.CAD3D;

				// A value of -1 means no model has been chosen yet. GetModelNumber may set it to
				// the chosen index, leave it at -1 for a single-model file, or set it to -2 when
				// the dialog is cancelled.
				if (modelNumber == -1) // For single part model
					GetModelNumber(iopMgr, transDll);

				// Assembly model is there but selection is not done or cancelled the selection dlg
				if (modelNumber == -2)
					return false;

				iopMgr.SetQuickViewAndModelNumberInfo(false, modelNumber);
			}

			// The progress window opens only after model selection, so no earlier exit has a
			// window to close. Failure paths from here on call ProcessCompleted themselves or
			// through the helpers.
			progress = new DRARINIXProgress();
			progress.Owner = Owner;
			progress.Show();
			// Set the license for translator if necessary
			if (!SetTranslatorLicense(iopMgr, progress))
				return false;

			// Logfile shouldb e written
			DRARINIXEsInterOp.CLogFile esLogFile = null;
			// Records whether the command-line log was set up, so both the success and exception
			// paths finalise it.
			bool IsLogFileCreated = false;
			// Starts true and becomes false only when InitLogFile fails. It is then passed on as
			// the log flag of SetLogFileDetails and DisplayErrorMessage.
			bool bSuppressAbortError = true;
			// Logging happens only when all three conditions hold: model mode, command-line
			// invocation, and a non-empty output file name.
			if (DocumentMode == DRARINIXDocMgr.DOCUMENTMODE.MODELMODE && Application.AppInvokationMethod == DRARINIXDocMgr.APPLICATIONINVOCATION.COMMANDLINE &&
				!string.IsNullOrEmpty(DRARINIXDocMgr.GeneralUtility.cmdLnTransOpFileName))
			{
				IsLogFileCreated = true;
				esLogFile = iopMgr.GetLogFileObject();
				if (!iopMgr.InitLogFile(DRARINIXDocMgr.GeneralUtility.cmdLnTransOpFileName))
					bSuppressAbortError = false;
				// The output side is written later with code 2 by SetLogFileDetails.
				esLogFile.SetIODetails(1, InputFile, null); // Set input file name first
			}

			m_DataExchange.xmlmanager.LoadBasicXmls();
			try
			{
				UnifiedInterop.IFileItemNode fileItemObj = null;
				// Open returns a status code and may fill fileItemObj even when it fails. That is
				// why the root node is captured before the status is checked.
				int sc = iopMgr.Open(InputFile, modelNumber, transDll, progress, m_DataExchange, ref fileItemObj);
				if (fileItemObj != null)
					this.m_RootNode = fileItemObj as FileItemNode;
				if (sc != 0)
					return DisplayErrorMessage(sc, esLogFile, bSuppressAbortError);

				// Update the complete log file information
				if (IsLogFileCreated)
					SetLogFileDetails(bSuppressAbortError, true);

				/* DataExchange creates the objects in map.
					* Making the objects ready, populate the object and map.
					* Set the data for root node and process, Store creates the model. */
				CADDocumentBase.CreateFileObjectProperties(m_DataExchange, m_DataExchange.GetDataObjectMap());
				// Create data array
				m_RootNode.CreateDisplayItem();
				// The startup object data records the root's folder and object name so the project
				// opens at the root. The point-cloud path and the new-project path record it the
				// same way.
				FileItemObject obj = this.m_RootNode.OriginalDataObject as FileItemObject;
				m_DataExchange.SetStartupObjectData(m_RootNode.GetEsDataObject().GetObjectFolderName(), obj.OBJECTNAME);
				// Set the DocMode and DocType
				if (DocumentMode == DRARINIXDocMgr.DOCUMENTMODE.MODELMODE)
					SetDocModeAndType();
			}
			catch
			{
				// Catches exceptions from Open and from tree building alike. It closes the
				// progress window, warns the user, and still finalises the command-line log before
				// failing.
				progress.ProcessCompleted();
				GeneralUI.ActivateWarningMsgWnd(Owner, Application.GetApplicationName(), "Open file", "Error opening '" + InputFile + "' file.");

				// Log into UIOpIntegration log file
				if (IsLogFileCreated)
					SetLogFileDetails(bSuppressAbortError, true);
				return false;
			}
			// On success the progress window is left open with this status text rather than
			// completed here.
			progress.CustomizeStatusMessage("Creating document", 0, 0);
			iopMgr = null;
			return true;
		}

		/// <summary>
		/// Leaves the mode alone when any sheet body exists anywhere in the tree. Otherwise,
		/// finding any mesh connector, triangle strip or triangle fan node switches the document to
		/// tessellation type and quick-view mode. For example, a file holding only triangle strips
		/// becomes a quick-view tessellation document. The true argument asks for the whole tree to
		/// be searched.
		/// </summary>
		private void SetDocModeAndType()
		{
			// Check for tess meshes
			bool bWireframe = m_RootNode.IsAnyNodeOfTypeAvailable(UnifiedInterop.NODETYPE.ES_NODETYPE_SHEETBODY, true);

			if (!bWireframe)
			{
				List<UnifiedInterop.NODETYPE> checkForType = new List<UnifiedInterop.NODETYPE>(3);
				checkForType.Add(UnifiedInterop.NODETYPE.ES_NODETYPE_MESHCONNECTORNODE);
				checkForType.Add(UnifiedInterop.NODETYPE.ES_NODETYPE_TRIANGLE_STRIP_NODE);
				checkForType.Add(UnifiedInterop.NODETYPE.ES_NODETYPE_TRIANGLE_FAN_NODE);

				if (m_RootNode.IsAnyNodeOfTypeAvailable(checkForType, true))
				{
					FileInformation.eDocType = DRARINIXDocMgr.DOCUMENTTYPE.TESSELATION;
					DocumentMode = DRARINIXDocMgr.DOCUMENTMODE.QUICKVIEWMODE;
				}
				checkForType.Clear();
			}
		}

		/// <summary>
		/// Unpacks the project into the document folder, loads its XMLs and checks the format
		/// version before building the tree. Files older than the application's major version are
		/// migrated first. Any exception during unpacking or checking ends with a warning and
		/// false.
		/// </summary>
		private bool ProcessES3Dfile()
		{
			progress = new DRARINIXProgress();
			progress.Owner = Owner;
			progress.Show();
			try
			{
				// Dissect the project for opening the file from extracted folders.
				string strBaseFolderPath = null;
				string strXmlPath = m_DataExchange.xmlmanager.GetDocumentFolderPath();

				EnSuiteUIUtility.DocFileManager.DissectProject(InputFile, strXmlPath, ref strBaseFolderPath);
				m_DataExchange.xmlmanager.LoadBasicXmls();

				// Check for version compatibility
				string strErrMsg = null;
				// A non-zero result means the file is either too new or has no version. The
				// extracted folder is then removed so it is not left on disk.
				int sc = CheckES3DVersionCompatibility(ref strErrMsg);
				if (sc != 0)
				{
					progress.ProcessCompleted();
					GeneralUI.ActivateWarningMsgWnd(Owner, Application.GetApplicationName(), "Open file", strErrMsg);
					try
					{
						// Cleanup is best-effort: a failed delete is ignored, and the method
						// returns false either way.
						if (Directory.Exists(strXmlPath))
							Directory.Delete(strXmlPath, true);
					}
					catch (Exception)
					{
					}
					return false;
				}
			}
			catch
			{
				progress.ProcessCompleted();
				GeneralUI.ActivateWarningMsgWnd(Owner, Application.GetApplicationName(), "Open file", "Error opening '" + InputFile + "' file.");
				return false;
			}

			// Call old ES3D processing..
			if (System.Convert.ToInt32(m_DataExchange.xmlmanager.GetES3DMajorFormatVersion()) < DRARINIXDocMgr.GeneralUtility.m_MajorFormatVersion)
			{
				ES3dFormatVersion5.MigrateOldES3dToThisFormat(m_DataExchange.xmlmanager);
			}

			if (ProcessFileFromExtractedFolders())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Shared by the ES3D route and the external translation route. Both create the progress
		/// window and load the base XMLs before calling it. It reads every object, builds the root
		/// through ProcessStartUpObject, and then sets the root, mode and type. It returns false
		/// only when ReadAllObjects throws.
		/// </summary>
		public bool ProcessFileFromExtractedFolders()
		{
			progress.CustomizeStatusMessage("Creating model tree", 0, 0);
			// The Parasolid session is created only when the document type is CAD3D, not for
			// tessellation documents.
			if (base.FileInformation.eDocType == DRARINIXDocMgr.DOCUMENTTYPE.CAD3D)
				CreatePSSessionAndPartition();
			try
			{
				m_DataExchange.ReadAllObjects();
			}
			catch
			{
				progress.ProcessCompleted();
				GeneralUI.ActivateWarningMsgWnd(Owner, Application.GetApplicationName(), "Open file", "Error opening '" + InputFile + "' file.");
				return false;
			}

			FileItemNode rootNode = null;
			DRARINIXEsInterOp.CInteropMgr iopMgr = GetInteropMgrObject();
			m_DataExchange.ProcessStartUpObject(ref rootNode, iopMgr, progress);

			rootNode.CreateDisplayItem();

			// With no licence, every *.x_b file (Parasolid binary transmit format) under the
			// document folder is deleted recursively, after the tree and display items are built.
			// The external translation route also skips writing relations in this case.
			if (this.Application.GetApplicationLicensing() == DRARINIXDocMgr.GeneralSettings.LicenseType.NONE)
			{
				#region Delete translated files

				string strXmlPath = m_DataExchange.xmlmanager.GetDocumentFolderPath();
				#region Delete Model Files
				string[] strFilePaths = System.IO.Directory.GetFiles(strXmlPath, "*.x_b", System.IO.SearchOption.AllDirectories);

				foreach (var filePath in strFilePaths)
				{
					System.IO.File.Delete(filePath);
				}
				#endregion
				#endregion
			}

			// SetDocModeAndType may switch the document to quick view here, whichever mode it was
			// opened in.
			if (rootNode != null)
			{
				this.m_RootNode = rootNode;
				SetDocModeAndType();
			}

			/* DataExchange creates the objects in map.
				* Making the objects ready, populate the object and map.
				* Set the data for root node and process, Store creates the model. */
			CADDocumentBase.CreateFileObjectProperties(m_DataExchange, m_DataExchange.GetDataObjectMap());
			return true;
		}

		/// <summary>
		/// Needs no translator: it picks a conversion factor from the default unit setting, then
		/// builds a file node with a single "Pointcloud1" child. It reads the points into that
		/// child, shows the point count as a meta property, and records the root as the startup
		/// object. Read errors end with a warning and false.
		/// </summary>
		private bool ProcessCloudfile()
		{
			#region Changes for unit implementation
			// Calculate unit factor
			double dConversionFactor = 1000;
			EnSuiteUIUtility.CCEUNITS eFileUnit = EnSuiteUIUtility.CCEUNITS.UNIT_MILLIMETER;
			// A unit index outside these four cases keeps the millimetre defaults of 1000 and
			// UNIT_MILLIMETER.
			switch ((EnSuiteUIUtility.CCEUNITS)DRARINIXDocMgr.CADSettings.m_CADSettings.units.defaultUnitIdx)
			{
				case EnSuiteUIUtility.CCEUNITS.UNIT_CENTIMETER:
					// A worked example for centimetres: a value of 250 read from the file becomes
					// 2.5 metres after division by 100.
					dConversionFactor = 100;
					eFileUnit = EnSuiteUIUtility.CCEUNITS.UNIT_CENTIMETER;
					break;

				case EnSuiteUIUtility.CCEUNITS.UNIT_METER:
					// The factor is the file unit's count in a metre, by which the cloud reader
					// divides each value to give metres: for example 1 for metres and
					// 39.37007874015748 for inches (1000 / 25.4).
					dConversionFactor = 1;
					eFileUnit = EnSuiteUIUtility.CCEUNITS.UNIT_METER;
					break;

				case EnSuiteUIUtility.CCEUNITS.UNIT_INCH:
					dConversionFactor = 39.37007874015748;
					eFileUnit = EnSuiteUIUtility.CCEUNITS.UNIT_INCH;
					break;

				case EnSuiteUIUtility.CCEUNITS.UNIT_MILLIMETER:
					dConversionFactor = 1000;
					eFileUnit = EnSuiteUIUtility.CCEUNITS.UNIT_MILLIMETER;
					break;
			}
			#endregion

			// NOTE: Progress bar
			progress = new DRARINIXProgress();
			progress.Owner = Owner;
			progress.Show();

			progress.CustomizeStatusMessage("Loading File...", 0, 0);

			this.m_DataExchange.xmlmanager.LoadBasicXmls();

			#region Set Root Node Properties and associated details
			// The skipped flag is filled by CreateNewNode through ref and is not read afterwards
			// in this method.
			bool skipped = false;
			FileItemNode objRootNode = (FileItemNode)this.m_DataExchange.CreateNewNode(null, UnifiedInterop.NODETYPE.ES_NODETYPE_FILE, InputFile, ref skipped);

			// Cloud node units to be changed to what is selected in the userinterface setting level..
			objRootNode.SetUnit(eFileUnit);

			// Set file properties and its details
			objRootNode.AddInternalProperty(UnifiedInterop.PROPERTY.ES_PROPERTY_NAME, System.IO.Path.GetFileName(InputFile), UnifiedInterop.UNITS.ES_UNIT_NONE, UnifiedInterop.VALUE_TYPE.ES_VT_STRING);
			FileInfo tempFileInfo = new FileInfo(InputFile);
			// The file size is stored as a decimal string of the byte count from FileInfo.Length.
			objRootNode.AddInternalProperty(UnifiedInterop.PROPERTY.ES_PROPERTY_FILESIZE, tempFileInfo.Length.ToString(), UnifiedInterop.UNITS.ES_UNIT_NONE, UnifiedInterop.VALUE_TYPE.ES_VT_STRING);
			objRootNode.AddInternalProperty(UnifiedInterop.PROPERTY.ES_PROPERTY_PATH, InputFile, UnifiedInterop.UNITS.ES_UNIT_NONE, UnifiedInterop.VALUE_TYPE.ES_VT_STRING);
			tempFileInfo = null;
			// Pointcloud node
			string strMainNodeName = "Pointcloud1";
			// The point-cloud child is always named Pointcloud1 and is the root's only child here,
			// so each file yields one cloud.
			PointcloudItemNode objPointcloudNode = (PointcloudItemNode)this.m_DataExchange.CreateNewNode(objRootNode, UnifiedInterop.NODETYPE.ES_NODETYPE_POINTCLOUD, strMainNodeName, ref skipped);
			objPointcloudNode.AddInternalProperty(UnifiedInterop.PROPERTY.ES_PROPERTY_NAME, strMainNodeName, UnifiedInterop.UNITS.ES_UNIT_NONE, UnifiedInterop.VALUE_TYPE.ES_VT_STRING);
			#endregion


			try
			{
				objRootNode.Text = Path.GetFileName(InputFile);
				// The reader receives the unit factor and the progress window. Any exception it
				// throws is caught below and reported as a failed open.
				objPointcloudNode.ReadPointCloudFile(InputFile, dConversionFactor, progress);

				// Displayed total no. of points as meta property
				uint nTotalPoints = 0;
				// The count starts at 0 and is filled by reference, so the meta property shows
				// whatever value the call leaves.
				objPointcloudNode.GetPointCloudCount(ref nTotalPoints);
				objPointcloudNode.AddMetaProperty("Total number of points", nTotalPoints.ToString(), UnifiedInterop.UNITS.ES_UNIT_NONE, UnifiedInterop.VALUE_TYPE.ES_VT_STRING);


				if (objRootNode != null)
				{
					// Mirrors the other routes: the root becomes m_RootNode, gets its display
					// item, and is recorded as the startup object.
					this.m_RootNode = objRootNode;
					FileItemObject objFileItemNode = this.m_RootNode.OriginalDataObject as FileItemObject;
					objRootNode.CreateDisplayItem();
					m_DataExchange.SetStartupObjectData(objRootNode.GetEsDataObject().GetObjectFolderName(), objFileItemNode.OBJECTNAME);
				}
				else
				{
					return false;
				}
			}
			catch
			{
				progress.ProcessCompleted();
				GeneralUI.ActivateWarningMsgWnd(this.Owner, this.Application.GetApplicationName(), "Cloud file", "Error opening '" + InputFile + "' file.");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs the external translator, which writes object folders into the document folder;
		/// those folders are then read through ProcessFileFromExtractedFolders. Quick-view mode
		/// yields a tessellation document, and model mode yields a CAD3D document. Model mode with
		/// no prior choice first asks which configuration to open. A negative translation status is
		/// handed to DisplayUIOPErrorMessage, which may retry this method in the other mode.
		/// </summary>
		private bool ProcessViaUIOp()
		{
			// First check whether any option for Process is selected or not
			string strMsg;
			if (!CheckProcessOptions())
			{
				strMsg = "None of the entity process options is selected. To view/change the entity filters for viewing the file, please go to Configure -> Settings -> Load Tab -> Process.";
				GeneralUI.ActivateErrorMsgWnd(Application as Form, Application.GetApplicationName(), "File Open", strMsg);
				return false;
			}

			bool bQuickView = false;
			if (DocumentMode == DRARINIXDocMgr.DOCUMENTMODE.QUICKVIEWMODE)
			{
				this.FileInformation.eDocType = DRARINIXDocMgr.DOCUMENTTYPE.TESSELATION;
				bQuickView = true;
			}
			else
			{
				this.FileInformation.eDocType = DRARINIXDocMgr.DOCUMENTTYPE.CAD3D;
			}
			// The progress window is created here but shown only after the configuration dialog
			// has closed.
			progress = new DRARINIXProgress();
			progress.Owner = Owner;

			// A translation exception shows its message and fails the translation, so no output
			// folder is read.
			AccessUIOpIntegrationTranslation uiOpIntg = null;
			int nTranslationStatus = 0;
			try
			{
				// Update model number from selection
				if (DocumentMode == DRARINIXDocMgr.DOCUMENTMODE.MODELMODE && modelNumber == -1)
				{
					GetConfigInfoViaUIOp();
				}

				// Assembly model is there but selection is not done or cancelled the selection dlg
				if (modelNumber == -2)
					return false;
				progress.CustomizeStatusMessage("Loading " + System.IO.Path.GetFileName(InputFile) + "...", 0, 0);
				progress.Show();
				bool createRelations = true;
				// Without a licence, no relations file is written. ProcessFileFromExtractedFolders
				// also deletes the *.x_b output in that case.
				if (this.Application.GetApplicationLicensing() == DRARINIXDocMgr.GeneralSettings.LicenseType.NONE)
				{
					createRelations = false; // Do not create relations file for offline purpose
				}
				// Set Document folder based on selection.
				string strXmlPath = m_DataExchange.xmlmanager.GetDocumentFolderPath();
				uiOpIntg = new AccessUIOpIntegrationTranslation(this.InputFile, strXmlPath, progress, bQuickView, modelNumber, createRelations);
				uiOpIntg.Invoke();
				// Negative statuses are failure codes. A thrown exception is reported in a message
				// box and becomes -1, which DisplayUIOPErrorMessage handles through its generic
				// default branch.
				nTranslationStatus = uiOpIntg.TranslationStatus;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				nTranslationStatus = -1;
			}
			finally
			{
				uiOpIntg = null;
			}
			if (nTranslationStatus < 0)
			{
				// The log flag is always true on this route.
				bool bIsLogFileCreated = true;
				return DisplayUIOPErrorMessage(nTranslationStatus, bIsLogFileCreated);
			}

			// Get all the bundle generated from UIOP
			m_DataExchange.xmlmanager.LoadBasicXmls();

			// Read all the objects file
			if (!ProcessFileFromExtractedFolders())
				return false;

			return true;
		}

		/// <summary>
		/// Returns a constant, whatever file was processed.
		/// </summary>
		public DRARINIXDocMgr.FORMATTYPE GetFormatType()
		{
			return DRARINIXDocMgr.FORMATTYPE.CAD;
		}

		/// <summary>
		/// Always returns CAD3D, even when FileInformation.eDocType was set to TESSELATION during
		/// processing.
		/// </summary>
		public short GetDocumentType()
		{
			return DRARINIXDocMgr.DOCUMENTTYPE.CAD3D;
		}

		/// <summary>
		/// Returns true only when the same path is already open as a CAD document with the same
		/// model number; that document is then made active. Open documents that are not CAD
		/// documents are skipped. With no match it returns false and leaves the active document
		/// unchanged.
		/// </summary>
		private bool IsDocumentAndModelAlreadyOpened()
		{
			ArrayList objDocumentsInfo = new ArrayList();
			bool bIsDocAvailable = Application.IsDocumentOpened(InputFile, objDocumentsInfo);
			// Check for modelnumber also
			if (bIsDocAvailable)
			{
				for (int nItem = 0; nItem < objDocumentsInfo.Count; ++nItem)
				{
					DRARINIXDocMgr.ICADDocument tempCADDoc = objDocumentsInfo[nItem] as DRARINIXDocMgr.ICADDocument;
					if (tempCADDoc == null)
						continue;

					if (modelNumber == tempCADDoc.ModelNumber)
					{
						// set the old one as active doc
						Application.SetActiveDocument(tempCADDoc as DRARINIXDocMgr.IDocument);
						objDocumentsInfo.Clear();
						objDocumentsInfo = null;
						return true;
					}
				}
			}
			return false;
		}
		#endregion
		#region MODELNUMBER FUNCTIONS
		/// <summary>
		/// Asks the external translator for the file's configurations and shows the list dialog
		/// only when there is more than one name. The method ends by setting modelNumber to the
		/// chosen index, setting it to -2 on cancel, or leaving it unchanged. It also leaves it
		/// unchanged when the query fails or returns no names.
		/// </summary>
		private void GetConfigInfoViaUIOp()
		{
			if (base.FileInformation.eFileType != null)
			{
				string strExtension = null;
				// Only the presence of an extension is checked. "part" has no dot and is skipped,
				// ".cfg" has its dot at index 0 and is skipped, and "a." leaves an empty extension
				// and is skipped.
				int nIdx = InputFile.LastIndexOf(".");
				if (nIdx > 0)
				{
					strExtension = InputFile.Remove(0, nIdx + 1);
					if (strExtension.Length > 0)
					{
						string[] strTempModelNames = null;
						int nCount = 0, nDefaultIndex = -1;
						int nConfigDetail = 0;
						int nRes = AccessUIOpIntegrationTranslation.GetConfigurationDetails(InputFile,
							ref nCount, ref strTempModelNames, ref nDefaultIndex, ref nConfigDetail);
						if (nRes != 0 || nCount == 0 || strTempModelNames == null)
							return;

						if (strTempModelNames.Length > 1) // If no assembly found then need not show the dialog
						{
							bool bDefaultAvail = true;
							// Detail code 5 with no default preselects the first entry but marks
							// it as not being the real default. Codes 2 and 4 return before the
							// dialog, so modelNumber keeps its current value.
							if (nConfigDetail == 5 && nDefaultIndex == -1)
							{
								nDefaultIndex = 0;
								bDefaultAvail = false;
							}
							else if (nConfigDetail == 2 || nConfigDetail == 4)
							{
								nDefaultIndex = -1;
								return;
							}

							// Title string must be N-Dash-Modelname
							string strTitle = "File Configuration";
							DRARINIXModelListWindow objModelListDlg = new DRARINIXModelListWindow();
							objModelListDlg.SetDefaultConfiguration(InputFile);
							objModelListDlg.LISTVIEWCONFIGDETAIL = nConfigDetail;
							strTitle = Path.GetFileNameWithoutExtension(InputFile);
							objModelListDlg.SetListViewModelItems(strTempModelNames);
							if (nDefaultIndex != -1)
								objModelListDlg.SetActiveItem(nDefaultIndex, bDefaultAvail);

							objModelListDlg.Display(Owner, strTitle);
							if (objModelListDlg.DialogResult == DialogResult.OK)
							{
								// The returned index selects a name from the same array the list
								// was filled with.
								modelNumber = objModelListDlg.GetModelNumber;
								modelName = strTempModelNames[modelNumber];
							}
							else if (objModelListDlg.DialogResult == DialogResult.Cancel)
							{
								modelNumber = -2; // Cancelled the dialog, to escape from opening the file..
							}
							objModelListDlg.Dispose();
							objModelListDlg = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same flow as GetConfigInfoViaUIOp, but the query goes through the interop manager and
		/// the chosen translator. The count it returns is passed to the dialog as the list-view
		/// configuration detail. A single name shows no dialog and leaves modelNumber at -1.
		/// </summary>
		private void GetModelNumber(DRARINIXEsInterOp.CInteropMgr iopMgr, string transDll)
		{
			if (base.FileInformation.eFileType != null)
			{
				string strExtension = null;
				int nIdx = InputFile.LastIndexOf(".");
				if (nIdx > 0)
				{
					strExtension = InputFile.Remove(0, nIdx + 1);
					if (strExtension.Length > 0)
					{
						string[] strTempModelNames = null;
						int nCount = 0;
						int nRes = iopMgr.GetConfigurationDetails(InputFile, transDll, ref nCount, ref strTempModelNames);
						int nConfigDetail = nCount;
						if (nRes != 0 || strTempModelNames.Length == 0)
							return;

						if (strTempModelNames.Length >1) // If no assembly found then need not show the dialog
						{
							string strTitle = "File Configuration";
							DRARINIXModelListWindow objModelListDlg = new DRARINIXModelListWindow();
							objModelListDlg.SetDefaultConfiguration(InputFile);						
							objModelListDlg.LISTVIEWCONFIGDETAIL = nConfigDetail;						
							strTitle = Path.GetFileNameWithoutExtension(InputFile);
							objModelListDlg.SetListViewModelItems(strTempModelNames);						
							objModelListDlg.Display(Owner, strTitle);
							if (objModelListDlg.DialogResult == DialogResult.OK)
							{
								modelNumber = objModelListDlg.GetModelNumber;
								modelName = strTempModelNames[modelNumber];
							}
							else if (objModelListDlg.DialogResult == DialogResult.Cancel)
							{
								// On cancel, the configuration details held by the translator are
								// freed before the method escapes with -2.
								iopMgr.FreeConfigurationDetails(transDll);
								modelNumber = -2; // Cancelled the dialog, to escape from opening the file..
							}
							objModelListDlg.Dispose();
							objModelListDlg = null;
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Acts only when the translator reports that it does not handle file units. It then maps
		/// the default unit setting to a file unit for translation, using millimetres for any index
		/// it does not recognise. Translators that handle units themselves get no unit from here.
		/// </summary>
		private void SetUnitsForTranslation(DRARINIXEsInterOp.CInteropMgr iopMgr, string transDll)
		{
			// Get extension of file and invoke translation
			if (iopMgr.IsFileUnitRequired(transDll) == DRARINIXEsInterOp.Es_UnitImpl.Es_UnitImpl__NOTIMPL)
			{
				DRARINIXEsInterOp.Es_FileUnit eUnit = DRARINIXEsInterOp.Es_FileUnit.Es_FileUnit__MM;
				EnSuiteUIUtility.CCEUNITS eFileUnitIdx = (EnSuiteUIUtility.CCEUNITS)EnSuiteUIUtility.CADSettings.m_CADSettings.units.defaultUnitIdx;
				switch (eFileUnitIdx)
				{
					case EnSuiteUIUtility.CCEUNITS.UNIT_CENTIMETER:
						eUnit = DRARINIXEsInterOp.Es_FileUnit.Es_FileUnit__CM;
						break;
					case EnSuiteUIUtility.CCEUNITS.UNIT_INCH:
						eUnit = DRARINIXEsInterOp.Es_FileUnit.Es_FileUnit__INCH;
						break;
					case EnSuiteUIUtility.CCEUNITS.UNIT_METER:
						eUnit = DRARINIXEsInterOp.Es_FileUnit.Es_FileUnit__M;
						break;
					case EnSuiteUIUtility.CCEUNITS.UNIT_MILLIMETER:
					default:
						eUnit = DRARINIXEsInterOp.Es_FileUnit.Es_FileUnit__MM;
						break;
				}
				iopMgr.SetFileUnit(eUnit);
			}
			return;
		}

		/// <summary>
		/// LAN licensing while working offline returns true without setting any attributes.
		/// Otherwise, when key strings are available, both are passed to the translator and the
		/// result is true. A LAN licence without key strings closes the progress window, asks the
		/// user to log in, and returns false. Other licence types without keys return true.
		/// </summary>
		private bool SetTranslatorLicense(DRARINIXEsInterOp.CInteropMgr iopMgr, DRARINIXProgress progress)
		{
			if (Application.GetApplicationLicensing() == DRARINIXDocMgr.GeneralSettings.LicenseType.LAN && Application.GetWorkOfflineStatus())
			{
				return true;
			}
			string[] strCustNames = new string[2];
			if (Application.GetKeyStrings(ref strCustNames))
			{
				iopMgr.SetAttributes(strCustNames[0], strCustNames[1]);
				return true;
			}
			else if (Application.GetApplicationLicensing() == DRARINIXDocMgr.GeneralSettings.LicenseType.LAN)
			{
				progress.ProcessCompleted();
				GeneralUI.ActivateWarningMsgWnd(Owner, Application.GetApplicationName(), "Open file",
					"Please login to view the files");
				return false;
			}
			return true;
		}

		/// <summary>
		/// On success it writes the output file name to the log with code 2, and uninitialises the
		/// log when the flag is set. It always clears the static command-line output name at the
		/// end.
		/// </summary>
		private void SetLogFileDetails(bool IsLogFileCreated, bool isTransSuccess)
		{
			if (isTransSuccess)
			{
				/* File Information differs from the actual file of UIOP creation
				* Hence, Passed file name handled by DataExchangeMgr explicitly.
				* Output file information to be set from UIOP integration */

				DRARINIXEsInterOp.CInteropMgr iopMgr = GetInteropMgrObject();
				DRARINIXEsInterOp.CLogFile esLogFile = iopMgr.GetLogFileObject();
				esLogFile.SetIODetails(2, EnSuiteUIUtility.GeneralUtility.cmdLnTransOpFileName, null);

				if (IsLogFileCreated)
					iopMgr.UnintLogFile(); // UninitLogFile implicitly called in destructor, hence no issues.
			}

			// Make the flag null for robustness
			EnSuiteUIUtility.GeneralUtility.cmdLnTransOpFileName = null;
		}

		/// <summary>
		/// Limited-plus files in a viewer application get one generic message, whatever the code.
		/// Code -200 retries in quick-view mode and -100 offers a retry in model mode. Code -101
		/// reports missing quick-view data. Codes -3014, -3015 and all others show a version,
		/// no-entities or generic message and close the command-line log. The result is a retry's
		/// result or false.
		/// </summary>
		private bool DisplayErrorMessage(int res, DRARINIXEsInterOp.CLogFile esLogFile, bool IsLogFileCreated)
		{
			string strAppName = Application.GetApplicationName();
			string strErrMsg = null;
			if (FileInformation.eCadDocSubType == DRARINIXDocMgr.CADDOCSUBTYPE.CAD3DLIMITEDPLUS &&
				Application.GetApplicationCategory() == DRARINIXDocMgr.ApplicationCategory.VIEWER)
			{
				progress.ProcessCompleted();
				strErrMsg = "Unable to open " + InputFile;
				GeneralUI.ActivateWarningMsgWnd(Owner, strAppName, "Open file", strErrMsg);
				return false;
			}
			switch (res)
			{
				case -3015:
				case -3014:
				default:
					if (res == -3014)
					{
						string strHelpFilePath = Application.GetApplicationHelpUrlPath();
						strErrMsg = strAppName + " does not support version of the selected file. To check the details of version support, please go to Help click <a href=\"" + strHelpFilePath + "?page=En_FileFormatsSupported.htm\">here</a>";
					}
					else if (res == -3015)
					{
						strErrMsg = "There are no entities of selected type in the file '" + InputFile + "'. To view/change the entity filters for viewing the file, please go to Configure -> Settings -> Load Tab -> Process.";
					}
					else
					{
						strErrMsg = "Error opening '" + InputFile + "' file.";
					}

					progress.ProcessCompleted();
					GeneralUI.ActivateWarningMsgWnd(Owner, strAppName, "Open file", strErrMsg);
					if (Application.AppInvokationMethod == DRARINIXDocMgr.APPLICATIONINVOCATION.COMMANDLINE &&
					!string.IsNullOrEmpty(DRARINIXDocMgr.GeneralUtility.cmdLnTransOpFileName))
					{
						SetLogFileDetails(IsLogFileCreated, false);
					}
					break;
				// A failed model-mode open is retried in quick-view mode. The notice can be
				// silenced for good through "don't show again", which is stored in the settings.
				// The retry starts from a fresh data exchange object and a reset partition before
				// re-entering ProcessCADfile.
				case -200:
					{
						strErrMsg = "Could not open the selected file in normal mode. " + strAppName + " is opening the file in quick view mode.";
						if (DRARINIXDocMgr.GeneralSettings.CommonSettings.ShowQuickViewNotifyState)
						{
							bool IsDontShowThisMessageAgain = false;
							GeneralUI.ActivateInfoMsgWnd(Owner, "Open File", "File Open", strErrMsg,
								true, out IsDontShowThisMessageAgain);
							DRARINIXDocMgr.GeneralSettings.CommonSettings.ShowQuickViewNotifyState = !IsDontShowThisMessageAgain;
						}
						progress.ProcessCompleted();
						progress = null;
						DocumentMode = DRARINIXDocMgr.DOCUMENTMODE.QUICKVIEWMODE;
						m_DataExchange.ClearData();
						m_DataExchange = null;
						m_DataExchange = new MelveTor.MelveTor(InputFile);
						ResetPartition();
						return ProcessCADfile();
					}
				// This is a quick-view failure. If the file's filter does not allow quick view, it
				// becomes a plain error. Otherwise the user may retry in model mode with a fresh
				// data exchange object; ProcessCADfile then creates the session itself.
				case -100:
					{
						string strFilterName = EnSuiteUIUtility.FileDialogs.GetInputFileFilterName(InputFile);
						bool bQuickViewMode = EnSuiteUIUtility.FileDialogs.GetQuickViewMode(strFilterName);
						if (!bQuickViewMode)
						{
							progress.ProcessCompleted();
							strErrMsg = "Could not open the selected file.";
							GeneralUI.ActivateErrorMsgWnd(Owner, strAppName, "Open file", strErrMsg);
							return false;
						}
						strErrMsg = "Could not open the selected file in quick view mode. Do you want to open the file in normal mode?";
						DialogResult dialogResult = GeneralUI.ActivateErrorMsgWndWithYesNo(Owner, strAppName, "Open file", strErrMsg);
						if (dialogResult == DialogResult.Yes)
						{
							progress.ProcessCompleted();
							progress = null;
							DocumentMode = DRARINIXDocMgr.DOCUMENTMODE.MODELMODE;
							m_DataExchange.ClearData();
							m_DataExchange = null;
							m_DataExchange = new MelveTor.MelveTor(InputFile);
							return ProcessCADfile();
						}
						else if (dialogResult == DialogResult.Cancel || dialogResult == DialogResult.No)
						{
							progress.ProcessCompleted();
							return false;
						}
					}
					break;
				// This branch shows its warning without calling ProcessCompleted.
				case -101:
					strErrMsg = "One or more models in the selected assembly does not have data to show in QuickView mode.";
					GeneralUI.ActivateWarningMsgWnd(Owner, strAppName, "Open file", strErrMsg);
					return false;
			}
			return false;
		}

		/// <summary>
		/// The external translation counterpart of DisplayErrorMessage. Code -1000 offers a
		/// model-mode retry and -50 retries in quick view for the five listed types, each at most
		/// once through m_bAlreadyTriedBothModes. Code -60 reports an unsupported version, and
		/// every other code reports a generic error. Failures close the command-line log when it is
		/// active.
		/// </summary>
		private bool DisplayUIOPErrorMessage(int res, bool IsLogFileCreated)
		{
			string strAppName = Application.GetApplicationName();
			string strErrMsg = null;
			if (FileInformation.eCadDocSubType == DRARINIXDocMgr.CADDOCSUBTYPE.CAD3DLIMITEDPLUS &&
				Application.GetApplicationCategory() == DRARINIXDocMgr.ApplicationCategory.VIEWER)
			{
				progress.ProcessCompleted();
				strErrMsg = "Unable to open " + InputFile;
				GeneralUI.ActivateWarningMsgWnd(Owner, strAppName, "Open file", strErrMsg);
				return false;
			}

			switch (res)
			{
				// A quick-view translation failed. The first time, the user can retry in model
				// mode with a fresh data exchange object. If that retry fails with -1000 again,
				// the flag stops a third attempt.
				case -1000://MODEL_VIEW_ERROR :
					if (m_bAlreadyTriedBothModes)
					{
						progress.ProcessCompleted();
						progress = null;
						strErrMsg = "Unable to open " + InputFile;
						GeneralUI.ActivateWarningMsgWnd(Owner, strAppName, "Open file", strErrMsg);
						m_bAlreadyTriedBothModes = false;
						return false;
					}

					strErrMsg = "Could not open the selected file in quick view mode. Do you want to open the file in normal mode?";
					DialogResult dialogResult = GeneralUI.ActivateErrorMsgWndWithYesNo(Owner, strAppName, "Open file", strErrMsg);
					if (dialogResult == DialogResult.Yes)
					{
						progress.ProcessCompleted();
						progress = null;
						DocumentMode = DRARINIXDocMgr.DOCUMENTMODE.MODELMODE;
						m_DataExchange.ClearData();
						m_DataExchange = null;
						m_DataExchange = new MelveTor.MelveTor(InputFile);
						m_bAlreadyTriedBothModes = true;
						return ProcessViaUIOp(); // Rare case if failed in Thread, Try in Main thread for Model viewing mode..
					}
					else if (dialogResult == DialogResult.Cancel || dialogResult == DialogResult.No)
					{
						progress.ProcessCompleted();
						return false;
					}
					break;

				// For JT, CATIAV6, SOLIDWORKS, SOLIDEDGE and INVENTOR files, the code triggers one
				// automatic quick-view retry. For any other type it is reported as no entities of
				// the selected type.
				case -50:
					if (FileInformation.eFileType == "JT" ||
										FileInformation.eFileType == "CATIAV6" ||
										FileInformation.eFileType == "SOLIDWORKS" ||
										FileInformation.eFileType == "SOLIDEDGE" ||
										FileInformation.eFileType == "INVENTOR")
					{
						if (m_bAlreadyTriedBothModes)
						{
							progress.ProcessCompleted();
							progress = null;
							strErrMsg = "Unable to open " + InputFile;
							GeneralUI.ActivateWarningMsgWnd(Owner, strAppName, "Open file", strErrMsg);
							m_bAlreadyTriedBothModes = false;
							return false;
						}

						progress.ProcessCompleted();
						progress = null;
						DocumentMode = DRARINIXDocMgr.DOCUMENTMODE.QUICKVIEWMODE;

						m_DataExchange.ClearData();
						m_DataExchange = null;
						m_DataExchange = new MelveTor.MelveTor(InputFile);
						ResetPartition();
						m_bAlreadyTriedBothModes = true;
						return ProcessViaUIOp(); // Rare case if failed in Thread, Try in Main thread for Model viewing mode..
					}

					strErrMsg = "There are no entities of selected type in the file '" + InputFile + "'. To view/change the entity filters for viewing the file, please go to Configure -> Settings -> Load Tab -> Process.";
					progress.ProcessCompleted();
					GeneralUI.ActivateWarningMsgWnd(Owner, strAppName, "Open file", strErrMsg);
					if (Application.AppInvokationMethod == DRARINIXDocMgr.APPLICATIONINVOCATION.COMMANDLINE &&
					!string.IsNullOrEmpty(DRARINIXDocMgr.GeneralUtility.cmdLnTransOpFileName))
					{
						SetLogFileDetails(IsLogFileCreated, false);
					}
					return false;
				// This branch also covers -1, which ProcessViaUIOp sets when translation throws.
				default:
					if (res == -60)
					{
						string strHelpFilePath = Application.GetApplicationHelpUrlPath();
						strErrMsg = strAppName + " does not support version of the selected file. To check the details of version support, please go to Help click <a href=\"" + strHelpFilePath + "?page=En_FileFormatsSupported.htm\">here</a>";
					}
					else
					{
						strErrMsg = "Error opening '" + InputFile + "' file.";
					}
					progress.ProcessCompleted();
					GeneralUI.ActivateWarningMsgWnd(Owner, strAppName, "Open file", strErrMsg);
					if (Application.AppInvokationMethod == DRARINIXDocMgr.APPLICATIONINVOCATION.COMMANDLINE &&
					!string.IsNullOrEmpty(DRARINIXDocMgr.GeneralUtility.cmdLnTransOpFileName))
					{
						SetLogFileDetails(IsLogFileCreated, false);
					}
					break;
			}
			return false;
		}

		/// <summary>
		/// Returns 0 when the file's major version is at most the application's, and -1 with a
		/// message otherwise. For example, with application major 5, a file major of 6 gives -1
		/// with a "higher version" message, while 3 gives 0 and migration then runs. A missing or
		/// empty version counts as an unsupported older file.
		/// </summary>
		private int CheckES3DVersionCompatibility(ref string strErrMsg)
		{
			string strES3DMajorVersion = m_DataExchange.xmlmanager.GetES3DMajorFormatVersion();
			if (!string.IsNullOrEmpty(strES3DMajorVersion))
			{
				int ES3DMajVersion = System.Convert.ToInt32(strES3DMajorVersion);
				int currentAppMajVersion = DRARINIXDocMgr.GeneralUtility.m_MajorFormatVersion;
				if (currentAppMajVersion - ES3DMajVersion >= 0)
				{
					// Old versions of migration routine will be added here for supporting Backward Compatibility
					// But, Forward compatibility is not possible
					return 0;
				}
				strErrMsg = this.InputFile + " is a higher version please update " + Application.GetApplicationName() + " for opening this file.";
				return -1;
			}
			strErrMsg = this.InputFile + " is a lower version file. "
						+ Application.GetApplicationName() + " no more supports this version of files.";
			return -1;
		}

		#region MIGRATION FUNCTIONS
		/// <summary>
		/// Builds a new, empty ES3D project. It creates a root assembly node in millimetres and a
		/// world coordinate system child named WCS, attaches the root to the active document,
		/// records it as the startup object, and saves the project. activeDoc must be a
		/// CADDocumentBase. A failure while setting properties warns and returns before anything is
		/// saved.
		/// </summary>
		public void ProcessNewEs3DFile(ref DRARINIXDocMgr.IDocument activeDoc)
		{
			string name = Path.GetFileName(InputFile);
			string cleanedLabel = Path.GetFileNameWithoutExtension(InputFile);
			progress = new DRARINIXProgress();
			progress.Owner = Owner;
			progress.Show();
			bool skipped = false;
			m_DataExchange.xmlmanager.LoadBasicXmls();
			CreatePSSessionAndPartition();
			// Root node
			FileItemNode objRootNode = (FileItemNode)this.m_DataExchange.CreateNewNode(UnifiedInterop.NODETYPE.ES_NODETYPE_FILE,
					name, ref skipped);
			try
			{
				objRootNode.AddInternalProperty(UnifiedInterop.PROPERTY.ES_PROPERTY_PATH, InputFile, UnifiedInterop.UNITS.ES_UNIT_NONE, UnifiedInterop.VALUE_TYPE.ES_VT_STRING);
				objRootNode.IsAssembly = true;
				objRootNode.AddInternalProperty(UnifiedInterop.PROPERTY.ES_PROPERTY_NAME, cleanedLabel, UnifiedInterop.UNITS.ES_UNIT_NONE, UnifiedInterop.VALUE_TYPE.ES_VT_STRING);
				objRootNode.AddMetaProperty("FILE", InputFile, UnifiedInterop.UNITS.ES_UNIT_NONE, UnifiedInterop.VALUE_TYPE.ES_VT_STRING);
				objRootNode.AddInternalProperty(UnifiedInterop.PROPERTY.ES_PROPERTY_OEM_NAME, "DRARINIX", UnifiedInterop.UNITS.ES_UNIT_NONE, UnifiedInterop.VALUE_TYPE.ES_VT_STRING);
				objRootNode.AddInternalProperty(UnifiedInterop.PROPERTY.ES_PROPERTY_UNITS, "millimeter", UnifiedInterop.UNITS.ES_UNIT_NONE, UnifiedInterop.VALUE_TYPE.ES_VT_STRING);
				objRootNode.AddInternalProperty(UnifiedInterop.PROPERTY.ES_PROPERTY_TYPE_NAME, "ASSEMBLY", UnifiedInterop.UNITS.ES_UNIT_NONE, UnifiedInterop.VALUE_TYPE.ES_VT_STRING);

				skipped = false;

				MelveTor.DRARINIXTreeNode refCoordSysNode = this.m_DataExchange.CreateNewNode(objRootNode,
									UnifiedInterop.NODETYPE.ES_NODETYPE_GLOBALORIGIN,
									"DatumCsys", ref skipped) as MelveTor.DRARINIXTreeNode;
				MelveTor.RefCoordSysNode originNode = (MelveTor.RefCoordSysNode)refCoordSysNode;
				refCoordSysNode.AddInternalProperty(UnifiedInterop.PROPERTY.ES_PROPERTY_NAME, "WCS", UnifiedInterop.UNITS.ES_UNIT_NONE, UnifiedInterop.VALUE_TYPE.ES_VT_STRING);
				refCoordSysNode.AddInternalProperty(UnifiedInterop.PROPERTY.ES_PROPERTY_COLOR, "RGB(0.0,0.0,0.0)", UnifiedInterop.UNITS.ES_UNIT_NONE, UnifiedInterop.VALUE_TYPE.ES_VT_STRING);

				// The world frame sits at the origin, with the X axis as reference direction and
				// the Z axis as normal.
				double[] dLoc = { 0.0, 0.0, 0.0 };
				double[] dRefDir = { 1.0, 0.0, 0.0 };
				double[] dNormDir = { 0.0, 0.0, 1.0 };
				MelveTor.RefCoordSysObject objCoordSys = originNode.OriginalDataObject as MelveTor.RefCoordSysObject;
				objCoordSys.SetLocation(dLoc);
				objCoordSys.SetReferenceDirection(dRefDir);
				objCoordSys.SetNormalDirection(dNormDir);
			}
			catch
			{
				progress.ProcessCompleted();
				GeneralUI.ActivateWarningMsgWnd(null, Application.GetApplicationName(),
					"New file", "Error opening '" + InputFile + "' file.");
				return;
			}

			if (objRootNode != null)
			{
				this.m_RootNode = objRootNode;
				(activeDoc as CADDocumentBase).ChildNode = objRootNode;
				// The project opens at its root object, as the translated and point-cloud paths set it.
				FileItemObject rootObject = objRootNode.OriginalDataObject as FileItemObject;
				m_DataExchange.SetStartupObjectData(objRootNode.GetEsDataObject().GetObjectFolderName(), rootObject.OBJECTNAME);
				m_DataExchange.xmlmanager.SaveProject();
			}

			// Complete the progress
			progress.ProcessCompleted();
		}
		#endregion

		#region INTERFACE IMPLEMENTATION
		/// <summary>
		/// These explicit interface members forward straight to the base class members.
		/// </summary>
		Form DRARINIXDocMgr.IFileFormatProcessor.Owner { get { return base.Owner; } set { base.Owner = value; } }
		DRARINIXDocMgr.IAppInterface DRARINIXDocMgr.IFileFormatProcessor.Application { get { return base.Application; } set { base.Application = value; } }
		DRARINIXDocMgr.DOCUMENTSTATE DRARINIXDocMgr.IFileFormatProcessor.DocumentState { get { return base.DocumentState; } set { base.DocumentState = value; } }
		DRARINIXDocMgr.DOCUMENTMODE DRARINIXDocMgr.IFileFormatProcessor.DocumentMode { get { return base.DocumentMode; } set { base.DocumentMode = value; } }
		int DRARINIXDocMgr.IFileFormatProcessor.ModelNumber { get { return base.ModelNumber; } set { base.ModelNumber = value; } }
		string DRARINIXDocMgr.IFileFormatProcessor.ModelName { get { return base.ModelName; } set { base.ModelName = value; } }
		#endregion

		#region Change for upgraded Es3D file format

		/// <summary>
		/// This inner class will implement the migration of old ES3D Document &
		/// migrate that structure into new migrated format.
		/// </summary>
		private class ES3dFormatVersion5
		{
			/// <summary>
			/// Converts each object folder that has no dv1 subfolder. Its ComponentInfo.xml gets
			/// variant attributes, its ProductInfo.xml gets a variant list, and every file except
			/// ProductInfo.xml moves into a new dv1 subfolder. Folders that already have dv1 are
			/// skipped, so converted folders are left untouched. The startup folder path and the
			/// schema's major version are then updated through the manager.
			/// </summary>
			public static void MigrateOldES3dToThisFormat(XMLManager xmlManager)
			{
				string strDocumentFolderPath = xmlManager.GetDocumentFolderPath();
				string strObjectsFolderPath = strDocumentFolderPath + "\\Objects";

				DirectoryInfo objectsFolder = new DirectoryInfo(strObjectsFolderPath);
				if (!objectsFolder.Exists)
					return;

				DirectoryInfo[] objectFolders = objectsFolder.GetDirectories();

				foreach (DirectoryInfo objectFolder in objectFolders)
				{
					// Old format objects must not have a subfolder.
					string possibleVariantFolderName = objectFolder.FullName + "\\dv1";
					if (Directory.Exists(possibleVariantFolderName))
						continue;

					string componentInfoFileName = objectFolder.FullName + "\\ComponentInfo.xml";
					bool componentXMLExist = false;
					// Records whether a component file exists, which tells
					// MigrateOldProductInfoXML whether the product file must carry the component
					// attributes itself.
					if (File.Exists(componentInfoFileName))
					{
						componentXMLExist = true;
						MigrateOldComponentInfoXML(componentInfoFileName);
					}

					string productInfoFileName = objectFolder.FullName + "\\ProductInfo.xml";
					MigrateOldProductInfoXML(productInfoFileName, componentXMLExist);

					DirectoryInfo dv1Folder = objectFolder.CreateSubdirectory("dv1");
					FileInfo[] allFilesToMove = objectFolder.GetFiles();
					foreach (FileInfo fileToMove in allFilesToMove)
					{
						// ProductInfo.xml is the only file that stays at object folder level;
						// everything else goes under dv1.
						if (fileToMove.Name == "ProductInfo.xml")
							continue;

						fileToMove.MoveTo(dv1Folder.FullName + "\\" + fileToMove.Name);
					}
				}

				// Now update the Object file path in xmlManager as "Objects\\001\\dv1"
				{
					string startUpFolderPath = xmlManager.GetStartUpObjectFolder();
					// For example, "Objects\\001" becomes "Objects\\001\\dv1", while a path
					// already containing "\\dv" is left as it is.
					if (startUpFolderPath.LastIndexOf("\\dv") == -1)
					{
						startUpFolderPath = startUpFolderPath + "\\dv1";
						xmlManager.SetStartUpObjectFolder(startUpFolderPath);
					}
				}

				// Update the Schema.xml file.
				{
					XmlDocument schemaXmlDoc = xmlManager.GetSchemaXmlDocument();
					ChangeES3dVersionNumberTo5(schemaXmlDoc);
				}
			}

			/// <summary>
			/// Loads the file with no XML resolver, so external references are not fetched. It adds
			/// the variant attributes and saves the result back over the same file.
			/// </summary>
			private static void MigrateOldComponentInfoXML(string componentInfoXMLPath)
			{
				XmlDocument componentInfoXmlDoc = new XmlDocument();
				componentInfoXmlDoc.XmlResolver = null;
				componentInfoXmlDoc.Load(componentInfoXMLPath);

				XmlElement rootElement = componentInfoXmlDoc.DocumentElement;

				AppendVariantAttributesToComponentNodes(componentInfoXmlDoc);

				componentInfoXmlDoc.Save(componentInfoXMLPath);
			}

			/// <summary>
			/// Adds component variant attributes only when no ComponentInfo.xml exists. When
			/// esVariantList is missing, it appends one esVariant with an empty Name and Folder
			/// "dv1", holding esMetaData with an empty esExternalMetaNode. The file is saved inside
			/// that branch, after the list is appended.
			/// </summary>
			private static void MigrateOldProductInfoXML(string productInfoXMLPath, bool componentXMLExist)
			{
				XmlDocument productInfoXmlDoc = new XmlDocument();
				productInfoXmlDoc.XmlResolver = null;
				productInfoXmlDoc.Load(productInfoXMLPath);

				XmlElement rootElement = productInfoXmlDoc.DocumentElement;

				// Older product info Xml defenitely has external meta.
				// So, add the variant attributes only if we have a very older ES3dComponent xml file.
				if (!componentXMLExist)
				{
					AppendVariantAttributesToComponentNodes(productInfoXmlDoc);
				}

				// Create additional nodes for esVariantList & an esVariant
				// If the variant list already exists, then don't create another..
				XmlNode esVariantListNode = rootElement.SelectSingleNode("esVariantList");
				if (esVariantListNode == null)
				{
					esVariantListNode = productInfoXmlDoc.CreateNode(XmlNodeType.Element, "esVariantList", string.Empty);
					XmlNode esVariantNode = productInfoXmlDoc.CreateNode(XmlNodeType.Element, "esVariant", string.Empty);

					XmlNode esVariantMetaNode = productInfoXmlDoc.CreateNode(XmlNodeType.Element, "esMetaData", null);
					XmlNode esVariantExternalMetaNode = productInfoXmlDoc.CreateNode(XmlNodeType.Element, "esExternalMetaNode", null);
					esVariantMetaNode.AppendChild(esVariantExternalMetaNode);
					esVariantNode.AppendChild(esVariantMetaNode);

					XmlAttribute esVariantNameAttr = productInfoXmlDoc.CreateAttribute("Name");
					esVariantNameAttr.Value = string.Empty;
					XmlAttribute esVariantNameAttrFolder = productInfoXmlDoc.CreateAttribute("Folder");
					esVariantNameAttrFolder.Value = "dv1";
					esVariantNode.Attributes.Append(esVariantNameAttr);
					esVariantNode.Attributes.Append(esVariantNameAttrFolder);

					esVariantListNode.AppendChild(esVariantNode);

					rootElement.AppendChild(esVariantListNode);
					productInfoXmlDoc.Save(productInfoXMLPath);
				}
			}

			/// <summary>
			/// Touches only esComponent elements under esComponentList directly below the root. A
			/// missing VariantLocation becomes "dv1" and a missing VariantName becomes empty.
			/// Attributes that already exist are kept as they are.
			/// </summary>
			private static void AppendVariantAttributesToComponentNodes(XmlDocument xmldocWithComponentNodes)
			{
				XmlElement rootElement = xmldocWithComponentNodes.DocumentElement;

				// Update all the component nodes in both the ProductInfo.xml & ComponentInfo.xml
				// Now, we have added variant directory...we need to add those 2 attributes to the esComponent nodes
				XmlNodeList nonVariantComponents = rootElement.SelectNodes("esComponentList/esComponent");

				foreach (XmlNode compNode in nonVariantComponents)
				{
					// VariantLocation - directory name
					XmlAttribute variantLocAttr = compNode.Attributes["VariantLocation"];
					if (variantLocAttr == null)
					{
						variantLocAttr = xmldocWithComponentNodes.CreateAttribute("VariantLocation");
						variantLocAttr.Value = "dv1";
						compNode.Attributes.Append(variantLocAttr);
					}

					// VariantName - attribute
					XmlAttribute variantNameAttr = compNode.Attributes["VariantName"];
					if (variantNameAttr == null)
					{
						variantNameAttr = xmldocWithComponentNodes.CreateAttribute("VariantName");
						variantNameAttr.Value = string.Empty; // right now, it must be an empty string.
						compNode.Attributes.Append(variantNameAttr);
					}
				}
			}

			/// <summary>
			/// Sets the text of Schema/FormatVersion/Major to "5" in the document returned by the
			/// manager.
			/// </summary>
			private static void ChangeES3dVersionNumberTo5(XmlDocument schemaXMLDoc)
			{
				XmlNode esVersionNode = schemaXMLDoc.SelectSingleNode("Schema/FormatVersion/Major");
				esVersionNode.InnerText = "5";
			}
		}
		#endregion Change for upgraded Es3D file format
	}
}
