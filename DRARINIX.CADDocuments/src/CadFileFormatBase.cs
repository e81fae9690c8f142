#region Namespaces

#region System Namespaces
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
#endregion

#region EnSuite Namespaces

using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using DRARINIX.DraveTia;
using DRARINIX.DisplayComponent;

#endregion

#region Drivers

using DRARINIX.Drivers;

#endregion

#endregion

namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// Provides implementation for all basic CAD FileFormats methods.
    /// CAD FileFormats inherit from this class. 
    /// </summary>
    public class CadFileFormatBase:FileFormatBase
    {
        #region Private Member Variables

        protected DRARINIX.MelveTor.MelveTor m_DataExchange;
        private DraveTia.CInteropMgr objInteropMgr;

        protected FileItemNode m_RootNode;

        public DRARINIXProgress progress;

        private int partitionID;

        #endregion  // End Of Private Member Variables Definition

        #region Constructor

        public CadFileFormatBase(string file)
            : base(file)
        {
            m_DataExchange = new DRARINIX.MelveTor.MelveTor(file);
        }

        #endregion // End Of Constructor

        #region Public Methods

        /// <summary>
        /// Gets the DatjExchange object that stores all the information
        /// exchanged between CAD and CDMS.
        /// </summary>
        /// <returns>Instance of DataExchange</returns>
        public DRARINIX.MelveTor.MelveTor GetExchangeObject()
        {
            return m_DataExchange;
        }

        /// <summary>
        /// Gets the root partition node of the input part/assembly file.
        /// </summary>
        /// <returns>FileItemNode</returns>
        public FileItemNode GetRootNode()
        {
            return m_RootNode;
        }

        public string GetFileType
        {
            get
            {
                // Extension comparison is case-insensitive, so "PART.PRT" is treated the same as
                // "part.prt". Only .prt and .asm files query the root node; other types fall back
                // to the file information type.
                string sourceSystem = System.IO.Path.GetExtension(InputFile).ToLower();
                string sys = null;
                if (sourceSystem == ".prt" || sourceSystem == ".asm")
                {
                    StringCollection systemName = null;
                    UnifiedInterop.VALUE_TYPE systemNameInt = UnifiedInterop.VALUE_TYPE.TYPE_STRING_ARRAY;
                    // Requires m_RootNode to be set; reading this property before the root node is
                    // assigned, or after Clear, dereferences null.
                    m_RootNode.OriginalDataObject.GetPropertyData(UnifiedInterop.PROPERTY.EXCHANGE_SYSTEM_TYPE,
                        ref systemName, ref systemNameInt);

                    // UGC Null Check
                    //
                    if (systemName == null || systemName[0] == null)
                    {
                        return null;
                    }

                    // Only these four source-system strings are mapped; any other value leaves sys
                    // null, so the property returns null for an unrecognised system.
                    switch (systemName[0])
                    {
                        case "Pro/ENGINEER":
                            sys = "ProENGINEER";
                            break;
                        case "UNIGRAPHICS":
                            sys = "UNIGRAPHICS";
                            break;
                        case "SolidWorks":
                            sys = "SOLIDWORKS";
                            break;
                        case "SolidEdge":
                            sys = "SOLIDEDGE"; //for solid edge source system type attribute to be shown in host system
                            break;
                    }

                }
                else
                    sys = base.FileInformation.eFileType;

                return sys;
            }
        }
        /// Gets the InteropMgr object that stores all the information synchronized between CAD and CDMS.      
        public CInteropMgr GetInteropMgrObject()
        {
            // The interop manager is created lazily once and reused until Clear sets it back to
            // null.
            if (objInteropMgr == null)
            {
                string[] applicationDetails = new string[3];
                if (Application != null)
                {
                    applicationDetails[0] = Application.GetApplicationName();
                    applicationDetails[1] = Application.GetApplicationVersion();
                    applicationDetails[2] = Application.GetApplicationBuildDate();
                }
                else
                {
                    // Without an application, each detail is a single space rather than null, so
                    // the manager always receives three non-null strings.
                    applicationDetails[0] = " ";
                    applicationDetails[1] = " ";
                    applicationDetails[2] = " ";
                }
                objInteropMgr = new CInteropMgr(applicationDetails);
            }
            return objInteropMgr;
        }
        /// <summary>
        /// Gets the progressbar object that displays the progress of the application.
        /// </summary>
        /// <returns>DRARINIXProgress</returns>
        public DRARINIXProgress GetProgress()
        {
            return progress;
        }

        /// <summary>
        /// This method creates the parasolid session and partition
        /// </summary>
        public void CreatePSSessionAndPartition()
        {
            // Create Parasolid session
            ParasolidKernel.CreateKernelObject();

            // Create Parasolid partition
            PsUtility.GetPartition(ref partitionID);

            // Set current session partition to newly created partition
            PsUtility.SetPartition(partitionID);
        }

        /// <summary>
        /// Gets the parasolid ID for the FileFormat Object.
        /// </summary>
        /// <returns>partition ID(int)</returns>
        public int GetPartitionID()
        {
            return partitionID;
        }
        protected void ResetFormatProcesser()
        {
            // The partition is released before Clear so that the exchange data and root node still
            // exist while kernel state is torn down.
            ResetPartition();
            // The previous document is only refreshed when it is still an open form; the "as Form"
            // cast yields null for a non-form document, which would throw on IsDisposed.
            if (PreviousDocument != null && !(PreviousDocument as Form).IsDisposed)
            {
                PreviousDocument.SetProperty();
            }
            Clear();
        }
        public IDocument PreviousDocument { get; set; }//when a archit doc is activated from non archit doc

        protected void ResetPartition()
        {
            // Nothing is deleted when the stored partition is no longer valid, so calling this
            // twice is harmless.
            if (!PsUtility.IsValidPartition(partitionID))
            {
                return;
            }
            //Check if the FileItemObject Parasolid partition is the Current Parasolid partition, 
            //if yes then set the Current partition to some other partition and then try to delete it.
            int currentPartitionID = -1;
            PsUtility.GetSesCurntPartition(ref currentPartitionID);

            // The session's current partition is switched away before deletion when it is the one
            // being removed.
            if (partitionID == currentPartitionID)
            {
                ParasolidKernel.ResetSessionPartition();
            }

            PsUtility.DeletePartition(partitionID);
            // Assumes Application is non-null here, unlike GetInteropMgrObject which checks it.
            ArrayList docList = Application.GetDocumentsList();
            CCECADDocumentUtilities.StopDocPSSesion(docList, null);
        }
        /// <summary>
        /// Clears the DataExchange object and FileItemObject.
        /// </summary>
        /// <returns></returns>
        public void Clear()
        {
            // After this call every accessor returns null, and GetFileType throws for part and
            // assembly files until a new root node is set.
            base.Clear();
            PreviousDocument = null;
            m_RootNode = null;
            if (m_DataExchange != null)
            {
                m_DataExchange.ClearData();
            }
            m_DataExchange = null;
            if (objInteropMgr != null)
            {
                objInteropMgr.ClearData();
            }
            objInteropMgr = null;
            // The progress display is closed before its reference is dropped.
            if (progress != null) progress.Close();
            progress = null;

        }
        #endregion // End Of Public Methods

        #region Protected Methods

        #endregion
    } // End Of class CadFileFormatBase

} // End of namespace DRARINIX.CADDocuments
