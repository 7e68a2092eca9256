// Stand-in for the maker's common library (Obremex.CommonLib.Util.MultiThreadManager): runs a
// piece of work again and again on real background threads, with a wait between two runs.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Obremex.CommonLib.Util
{
    public class MultiThreadManager
    {
        readonly List<Thread> threads = new List<Thread>();
        readonly ManualResetEvent running = new ManualResetEvent(true);
        readonly ManualResetEvent stopping = new ManualResetEvent(false);
        int sleepTimeOut;

        public bool IsPause { get; private set; }

        /// <summary>
        /// The wait between two runs of the work, in milliseconds.
        /// </summary>
        public void ChangeSleepTimeOut(int ms)
        {
            sleepTimeOut = ms;
        }

        /// <summary>
        /// Adds threadCount threads that run work(param) until it returns false or the manager stops.
        /// The threads take threadName (null: none) and call onExit(param) as they end (null: nothing).
        /// </summary>
        public void AddThread(Func<object, bool> work, object param, int threadCount, string threadName, Action<object> onExit)
        {
            lock (threads)
            {
                for (int i = 0; i < threadCount; i++)
                {
                    threads.Add(new Thread(() =>
                    {
                        // WaitAny answers 0 once stopping is set, and waits while paused.
                        while (WaitHandle.WaitAny(new WaitHandle[] { stopping, running }) == 1
                            && work(param) && !stopping.WaitOne(sleepTimeOut))
                        {
                        }
                        if (onExit != null)
                            onExit(param);
                    }) { IsBackground = true, Name = threadName });
                }
            }
        }

        public void Start()
        {
            stopping.Reset();
            lock (threads)
            {
                foreach (Thread thread in threads)
                {
                    if (thread.ThreadState.HasFlag(ThreadState.Unstarted))
                        thread.Start();
                }
            }
        }

        public void Pause()
        {
            IsPause = true;
            running.Reset();
        }

        public void Resume()
        {
            IsPause = false;
            running.Set();
        }

        public int GetThreadCount()
        {
            lock (threads)
                return threads.Count;
        }

        /// <summary>
        /// Ends every thread, waits for it, and forgets it.
        /// </summary>
        public void RemoveAllThread()
        {
            Stop();
            lock (threads)
            {
                foreach (Thread thread in threads)
                {
                    if (!thread.ThreadState.HasFlag(ThreadState.Unstarted))
                        thread.Join();
                }
                threads.Clear();
            }
        }

        public void Stop()
        {
            stopping.Set();
        }
    }
}
