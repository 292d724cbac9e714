/*
 * Collects search results from other threads and passes each found item to ResultFound subscribers
 * from one background worker. AddSearchResult and StorePstList put entries on a synchronized queue
 * while holding queueLock and signal an auto-reset event. The worker started by the constructor
 * wakes on that event, drains the queue under updateLock and raises ResultFound once per item with
 * the host name, title, size in KB and path. StorePstList also records every string it receives in
 * storedFiles.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.DirectoryServices;
using log4net;
using Logging;
using ListHolder;
using ItemModels;

namespace SearchNotifications
{
    class SearchNotifier
    {
        /// <summary>
        /// Holds ItemList results and file-name strings alike as object entries; only ItemList
        /// entries lead to events.
        /// </summary>
        Queue pendingQueue;
        /// <summary>
        /// Every string passed to StorePstList is added here, duplicates included; the queue check
        /// below does not limit this list.
        /// </summary>
        ArrayList storedFiles;
        /// <summary>
        /// Held by both producers, so one producer's enqueue-and-Set steps never interleave with
        /// the other's.
        /// </summary>
        object queueLock = new object();
        object updateLock = new object();
        /// <summary>
        /// fileSize arrives already formatted, such as "3 KB".
        /// </summary>
        public delegate void ResultFoundHandler(string hostName, string fileName, string fileSize, string folderPath);
        private ResultFoundHandler resultFound;
        public event ResultFoundHandler ResultFound
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { resultFound += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { resultFound -= value; }
        }
        /// <summary>
        /// One event per notifier: a Set wakes only one waiting thread, so a shared event could
        /// wake another notifier's worker and leave this one's results in its queue.
        /// </summary>
        private EventWaitHandle updateEvent = new AutoResetEvent(false);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SearchNotifier()
        {
            // Synchronized, since the worker takes entries while the search threads add them.
            this.pendingQueue = Queue.Synchronized(new Queue());
            this.storedFiles = new ArrayList();

            ExceptionLogger.ConfigureLogging();

            // The worker loops for the life of the process; as a background thread it does not
            // keep the process alive after the window closes.
            Thread l_oThread = new Thread(new ThreadStart(this.UpdateUI));
            l_oThread.IsBackground = true;
            l_oThread.Start();

            // This first Set lets the worker make a pass over the still empty queue, which ends at
            // once.
            updateEvent.Set();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StorePstList(ArrayList l_oSearchedPstList)
        {
            string l_sFileInFocus = null;
            int l_iIndex;
            try
            {
                // queueLock is held for the whole list, so AddSearchResult waits until every
                // string here has been queued.
                Monitor.Enter(queueLock);
                try
                {
                    for (l_iIndex = 0; l_iIndex < l_oSearchedPstList.Count; l_iIndex++)
                    {
                        try
                        {
                            // ToString is called on each entry, so a null entry throws, is logged,
                            // and the rest of the list is still processed.
                            l_sFileInFocus = l_oSearchedPstList[l_iIndex].ToString();
                            storedFiles.Add(l_sFileInFocus);
                            // Contains checks only entries still waiting, so a name the worker has
                            // already dequeued can be queued again.
                            if (!pendingQueue.Contains(l_sFileInFocus))
                            {
                                pendingQueue.Enqueue(l_sFileInFocus);
                                // Setting once per entry does no harm: an auto-reset event holds
                                // at most one signal, and one drain handles every queued entry.
                                updateEvent.Set();
                            }
                        }
                        catch (Exception exp) { ExceptionLogger.LogError("SearchNotifier", "StorePSTList", exp); }
                    }
                }
                finally
                {
                    Monitor.Exit(queueLock);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("SearchNotifier", "StorePSTList", ex);
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateUI()
        {
            try
            {
                // WaitOne returns true on each signal, so the body runs once per wake-up; several
                // Sets before a wake-up give a single pass.
                while (updateEvent.WaitOne())
                {
                    object l_oSearchResults;
                    ItemList l_oResult;
                    string l_sParentPST;
                    ArrayList l_oResults;
                    int l_iIndex;
                    ItemDescriptor l_oFile;
                    string l_sFileName;
                    string l_sFolderName;
                    int l_iFileSize;
                    // updateLock keeps passes from overlapping; the queue is synchronized, so
                    // reading it here needs no queueLock.
                    Monitor.Enter(updateLock);
                    string l_sFileSize;
                    float l_iSize;
                    try
                    {
                        // The queue is drained completely on each pass, so entries added during a
                        // pass are handled before the worker waits again.
                        while (pendingQueue.Count != 0)
                        {
                            l_oSearchResults = pendingQueue.Dequeue();
                            // Only ItemList entries are handled; a string queued by StorePstList
                            // is logged and passed over, and the worker goes on.
                            l_oResult = l_oSearchResults as ItemList;
                            if (l_oResult == null)
                            {
                                ExceptionLogger.LogInformation("SearchNotifier UpdateUI() : no search result, passed over : " + l_oSearchResults);
                                continue;
                            }
                            l_sParentPST = l_oResult.hostName;
                            l_oResults = l_oResult.items;
                            for (l_iIndex = 0; l_iIndex < l_oResults.Count; l_iIndex++)
                            {
                                try
                                {
                                    // An entry in items that is not an ItemDescriptor throws on
                                    // this cast, is logged, and the loop goes on to the next item.
                                    l_oFile = (ItemDescriptor)l_oResults[l_iIndex];
                                    l_sFileName = l_oFile.Title;
                                    l_sFolderName = l_oFile.Path;
                                    l_iFileSize = l_oFile.Size;
                                    l_sFileSize = null;
                                    // The division is on integers before the float store, so 1536
                                    // bytes gives 1, 3072 gives 3, and 500 gives 0, which is shown
                                    // as "1 KB".
                                    l_iSize = l_iFileSize / 1024;
                                    if (l_iSize == 0)
                                    { l_sFileSize = "1 KB"; }
                                    else
                                    { l_sFileSize = l_iSize.ToString() + " KB"; }
                                    // The handler runs on the worker thread, so form subscribers
                                    // must marshal to the UI thread themselves. It is read once, so
                                    // a handler removed meanwhile leaves no null to call.
                                    ResultFoundHandler handler = resultFound;
                                    if (handler != null)
                                    {
                                        handler(l_sParentPST, l_sFileName, l_sFileSize, l_sFolderName);
                                    }
                                }
                                catch (Exception exp) { ExceptionLogger.LogError("SearchNotifier", "UpdateUI", exp); }
                            } //end for
                        } //end while
                    }
                    finally
                    {
                        Monitor.Exit(updateLock);
                    }
                } // end while
                updateEvent.Reset();
            }
            catch (Exception ex)
            {
                // An exception from outside the per-item catches ends the worker; it is logged
                // here and no further results are delivered.
                ExceptionLogger.LogError("SearchNotifier", "UpdateUI", ex);
            }
        }


        /// <summary>
        /// The ItemList object itself is queued, not a copy, so changes the caller makes before the
        /// worker dequeues it show up in the event data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void AddSearchResult(ref ItemList result)
        {
            Monitor.Enter(queueLock);
            try
            {
                pendingQueue.Enqueue(result);
                // Unlike StorePstList, no duplicate check is made here; the same result queued
                // twice raises its events twice.
                updateEvent.Set();
            }
            catch (Exception exp)
            {
                ExceptionLogger.LogError("SearchNotifier", "AddSearchResult", exp);
            }
            finally
            {
                Monitor.Exit(queueLock);
            }
        }

    } // end class

} // end namespace
