using System;
using System.Collections;
using System.IO;
using System.Threading;
using ItemModels;
using ListHolder;
using Logging;
using SearchNotifications;

namespace PrinoVex.ExportImportMigration
{
    /// <summary>
    /// Searches the given folder of each machine for files with the given extension, through the
    /// drive's admin share (C:\Users\ on PC01 is \\PC01\C$\Users\), under the given account. Each
    /// folder's hits go through a SearchNotifier; evntUpdateFileUI tells each file, and
    /// evntUpdateStatus tells that the search has ended or was cancelled.
    /// </summary>
    public class SearchManager
    {
        public delegate void UpdateFileUI(string HostName, string filename, string filesize, string filepath);
        public delegate void UpdateStatus();

        public event UpdateFileUI evntUpdateFileUI;
        private UpdateStatus updateStatus;

        /// <summary>
        /// The search waits for this listener, so that the end of a short search is not missed.
        /// </summary>
        public event UpdateStatus evntUpdateStatus
        {
            add { updateStatus += value; m_evtListening.Set(); }
            remove { updateStatus -= value; }
        }

        private ManualResetEvent m_evtListening = new ManualResetEvent(false);
        private ArrayList m_arrMachines;
        private string m_strLocalPath;
        private string m_strUserName;
        private string m_strPassword;
        private string m_strDomain;
        private string m_strExtension;
        private SearchNotifier m_objNotifier;
        private volatile bool m_bCancel = false;
        private int m_iFound = 0;
        private int m_iTold = 0;

        public SearchManager(ArrayList p_arrMachines, string p_strLocalPath, string p_strUserName, string p_strPassword, string p_strDomain, string p_strExtension)
        {
            m_arrMachines = new ArrayList(p_arrMachines);
            m_strLocalPath = p_strLocalPath;
            m_strUserName = p_strUserName;
            m_strPassword = p_strPassword;
            m_strDomain = p_strDomain;
            m_strExtension = p_strExtension;
            m_objNotifier = new SearchNotifier();
            m_objNotifier.ResultFound += new SearchNotifier.ResultFoundHandler(notifier_ResultFound);
            Thread thread = new Thread(new ThreadStart(search));
            thread.IsBackground = true;
            thread.Start();
        }

        public void CancelSearch(bool p_bCancel)
        {
            m_bCancel = p_bCancel;
        }

        private void notifier_ResultFound(string p_strHost, string p_strFileName, string p_strFileSize, string p_strFolder)
        {
            if (evntUpdateFileUI != null)
                evntUpdateFileUI(p_strHost, p_strFileName, p_strFileSize, p_strFolder);
            Interlocked.Increment(ref m_iTold);
        }

        private void search()
        {
            m_evtListening.WaitOne();
            try
            {
                using (new Impersonator(m_strUserName, m_strDomain, m_strPassword))
                {
                    foreach (string strMachine in m_arrMachines)
                    {
                        if (m_bCancel)
                            break;
                        searchFolder(strMachine, "\\\\" + strMachine + "\\" + m_strLocalPath.Replace(':', '$'), m_strLocalPath);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("SearchManager", "search", ex);
            }
            // The notifier tells the files on its own thread; the end is told after the last one.
            while (!m_bCancel && m_iTold < m_iFound)
            {
                Thread.Sleep(50);
            }
            if (updateStatus != null)
                updateStatus();
        }

        /// <summary>
        /// Hands the folder's files to the notifier, then searches its subfolders. The folder is
        /// reached by its UNC path and told as the machine's own path.
        /// </summary>
        private void searchFolder(string p_strMachine, string p_strUncFolder, string p_strLocalFolder)
        {
            if (m_bCancel)
                return;
            try
            {
                DirectoryInfo objFolder = new DirectoryInfo(p_strUncFolder);
                ArrayList arrFiles = new ArrayList();
                foreach (FileInfo objFile in objFolder.GetFiles("*." + m_strExtension))
                {
                    arrFiles.Add(new ItemDescriptor(objFile.Name, p_strLocalFolder, (int)objFile.Length));
                }
                if (arrFiles.Count > 0)
                {
                    Interlocked.Add(ref m_iFound, arrFiles.Count);
                    ItemList objList = new ItemList();
                    objList.SetItems(p_strMachine, arrFiles);
                    m_objNotifier.AddSearchResult(ref objList);
                }
                foreach (DirectoryInfo objSubFolder in objFolder.GetDirectories())
                {
                    searchFolder(p_strMachine, p_strUncFolder + objSubFolder.Name + "\\", p_strLocalFolder + objSubFolder.Name + "\\");
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("SearchManager", "searchFolder", ex);
            }
        }
    }
}
