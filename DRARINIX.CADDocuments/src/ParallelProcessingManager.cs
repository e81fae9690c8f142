using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DRARINIX.CADDocuments;
using System.Xml;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;

namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// Runs the part translations in parallel up to MaximumThreadsAllowed at a time, then runs the
    /// assembly translations one at a time, and finally reports completion to the owning Batch
    /// form.
    /// </summary>
    class ParallelProcessingManager
    {
        #region PrivateData

        // The documents to be translated. 
        public List<CADFileProcess> m_PartCADFileProcessList = new List<CADFileProcess>();
        public List<CADFileProcess> m_AssemblyCADFileProcessList = new List<CADFileProcess>();

        //The documents which are being translated
        //These cannot be deleted until the translation is finished 
        private List<CADFileProcess> m_ActiveProcesses = new List<CADFileProcess>();
        // These are the document which are waiting to be translated.
        public List<CADFileProcess> m_RemainingProcess = new List<CADFileProcess>();
        // Counter indicating the total number of threads currently running. 
        private int m_iNoOfThreads;
        // The index of the next process to be translated. 
        private int m_iNextIndex;
        // Maximum number of threads allowed 
        private int m_iMaxThreads;

        // The format of the ES output file to be created (.jt or .cgr or .iges and so on) 
        public string m_strEsOutputFileFormat;
        // The version of the ES output file to be created. 
        public int m_iEsOutputFileVersion;
        // To specify if the user is doing Quick View. 
        public bool m_bIsQuickView;
        public XmlDocument m_LogFileDoc;
        public XmlNode m_LogRootNode;
        /// <summary>
        /// UpdateUI casts this to Batch, so it must hold the Batch form for the completion call to
        /// reach it.
        /// </summary>
        public System.Windows.Forms.Form m_Form;


        #endregion PrivateData

        #region Public Properties

        /// <summary>
        /// Maximum number of running process on the same time.
        /// </summary>
        public int MaximumThreadsAllowed
        {
            get
            {
                lock ((object)m_iMaxThreads)
                {
                    return m_iMaxThreads;
                }
            }
            set
            {
                lock ((object)m_iMaxThreads)
                {
                    m_iMaxThreads = value;
                }
            }
        }

        /// <summary>
        /// Current number of running process.
        /// </summary>
        public int ActiveThreadCount
        {
            get
            {
                lock (this)
                {
                    return m_iNoOfThreads;
                }
            }
            set
            {
                lock (this)
                {
                    m_iNoOfThreads = value;
                }
            }
        }

        /// <summary>
        /// Index of the next process to be translated.
        /// </summary>
        public int NextProcessIndex
        {
            get
            {
                lock ((object)m_iNextIndex)
                {
                    return m_iNextIndex;
                }
            }
            set
            {
                lock ((object)m_iNextIndex)
                {
                    m_iNextIndex = value;
                }
            }
        }

        #endregion Public Properties

        #region MethodDefinition

        /// <summary>
        /// Start the translation task in parallel.
        /// </summary>
        public void StartBatchTranslation()
        {
            // Counters are reset so each run starts at the first part regardless of earlier runs.
            NextProcessIndex = 0;
            ActiveThreadCount = 0;

            while (true)
            {
                if (ActiveThreadCount < MaximumThreadsAllowed)
                {
                    if (m_PartCADFileProcessList.Count > 0)
                    {
                        // The process is registered as active before it starts, so pause and abort
                        // can reach it as soon as it is running.
                        AddActiveProcess(m_PartCADFileProcessList[NextProcessIndex]);
                        // Post-increment starts the process at the current index, then advances to
                        // the next one.
                        m_PartCADFileProcessList[NextProcessIndex++].ProcessCADFile();
                        // Under the manager's lock, which a finished process takes for its
                        // decrement, so neither change is lost.
                        lock (this)
                        {
                            ++ActiveThreadCount;
                        }
                    }
                    // The loop ends once every part has been started. With an empty list the index
                    // is 0 and the count is 0, so it ends on the first pass.
                    if (NextProcessIndex >= m_PartCADFileProcessList.Count)
                        break;
                }
            }
            while (ActiveThreadCount != 0) ;


            // Assemblies are limited to one at a time, whatever limit the part phase used.
            MaximumThreadsAllowed = 1;
            NextProcessIndex = 0;
            ActiveThreadCount = 0;

            while (true)
            {
                if (ActiveThreadCount < MaximumThreadsAllowed)
                {
                    if (m_AssemblyCADFileProcessList.Count > 0)
                    {
                        AddActiveProcess(m_AssemblyCADFileProcessList[NextProcessIndex]);
                        m_AssemblyCADFileProcessList[NextProcessIndex++].ProcessCADFile();
                        lock (this)
                        {
                            ++ActiveThreadCount;
                        }
                    }
                    if (NextProcessIndex >= m_AssemblyCADFileProcessList.Count)
                        break;
                }
            }
            while (ActiveThreadCount != 0) ;
            // Runs only after both phases have finished starting and draining.
            UpdateUI();
        }

        /// <summary>
        /// Clears all process lists and counters.
        /// </summary>
        public void Reset()
        {
            m_PartCADFileProcessList.Clear();
            m_AssemblyCADFileProcessList.Clear();
            m_ActiveProcesses.Clear();
            m_RemainingProcess.Clear();
            NextProcessIndex = 0;
            // The limit drops to 0 here, so it must be set again before the next
            // StartBatchTranslation.
            MaximumThreadsAllowed = 0;
            ActiveThreadCount = 0;
        }

        /// <summary>
        /// Adds the active process.
        /// </summary>
        /// <param name="cadProcess">The cad process.</param>
        public void AddActiveProcess(CADFileProcess cadProcess)
        {
            lock (m_ActiveProcesses)
            {
                m_ActiveProcesses.Add(cadProcess);
            }
        }

        /// <summary>
        /// Removes the active process.
        /// </summary>
        /// <param name="cadProcess">The cad process.</param>
        public void RemoveActiveProcess(CADFileProcess cadProcess)
        {
            lock (m_ActiveProcesses)
            {
                m_ActiveProcesses.Remove(cadProcess);
            }
        }

        /// <summary>
        /// To update the remaining process list.
        /// </summary>
        /// <param name="cadProcess">The cad process.</param>
        public void UpdateRemainingfilesList(CADFileProcess cadProcess)
        {
            lock (m_RemainingProcess)
            {
                // A process that leaves this list is no longer marked as terminated by
                // AbortAllProcess.
                m_RemainingProcess.Remove(cadProcess);
            }
        }

        /// <summary>
        /// Pause the current running process.
        /// </summary>
        public void PauseAllProcess()
        {
            lock (m_ActiveProcesses)
            {
                foreach (CADFileProcess cadProcess in m_ActiveProcesses)
                    cadProcess.Pause();
            }
        }
        /// <summary>
        /// Resume the paused process.
        /// </summary>
        public void ResumeAllProcess()
        {
            lock (m_ActiveProcesses)
            {
                foreach (CADFileProcess cadProcess in m_ActiveProcesses)
                    cadProcess.Resume();
            }
        }
        /// <summary>
        /// Abort all processes.
        /// </summary>
        public void AbortAllProcess()
        {
            lock (m_ActiveProcesses)
            {
                foreach (CADFileProcess cadProcess in m_ActiveProcesses)
                    cadProcess.Abort();
                // Clearing the list after aborting means later pause or resume calls do not reach
                // the aborted processes.
                m_ActiveProcesses.Clear();
            }
            // Only processes that have not started are marked here. Sub-item 3 is the row's status
            // cell.
            for (int ii = 0; ii < m_RemainingProcess.Count; ii++)
            {
                ListViewItem Item = m_RemainingProcess[ii].m_ListItem;
                Item.SubItems[3].ForeColor = Color.Tomato;
                Item.SubItems[3].Text = "Terminated";
            }
            lock (m_RemainingProcess)
            {
                m_RemainingProcess.Clear();
            }
        }
        /// <summary>
        /// To update the user interface.
        /// </summary>
        public void UpdateUI()
        {
            // The count is forced to zero so the completion call below always runs.
            if (ActiveThreadCount != 0)
                ActiveThreadCount = 0;
            if (ActiveThreadCount == 0)
                (m_Form as Batch).TranslationCompleted();
        }

        #endregion Methoddefinition
    }
}
