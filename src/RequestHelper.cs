/*
 * Runs a background heartbeat that periodically reports the session token to the server and
 * records when the server reports the session offline. One shared instance, created on first
 * access, owns a MultiThreadManager with a single worker running execute_task, plus a cookie
 * container and the time of the last heartbeat. LaunchTask must be called to create and start the
 * worker and set the run flag. stop removes the worker, clears the flag and halts the manager.
 */
using System;
using System.Net;
using Obremex.CommonLib.App;
using Obremex.CommonLib.Util;
using Obremex.CommonLib.Net;
using Obremex.Framework.WebServiceCaller;

namespace Obremex.Download
{
    public class RequestHelper
    {
        /// <summary>
        /// Created lazily by the Instance getter, which does no locking.
        /// </summary>
        static RequestHelper _Instance;
        public static RequestHelper Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new RequestHelper();
                }
                return _Instance;
            }
        }

        #region Member

        MultiThreadManager mtmExecute; 
        
        CookieContainer cc;

        /// <summary>
        /// Starts at construction time, so the first heartbeat waits a full ten minutes.
        /// </summary>
        DateTime dtLastRequestTime4Pump;
    #endregion

    public RequestHelper()
        {
            mtmExecute = new MultiThreadManager();
            cc = new CookieContainer();
            dtLastRequestTime4Pump = DateTime.Now;
            EnableRunTask = false;
        }

        bool bEnableRunTask;

        public bool EnableRunTask
        {
            get { return bEnableRunTask; }
            set { bEnableRunTask = value; }
        }

        public void LaunchTask()
        {
            // A worker is created only when none exists, so calling this again just re-enables the
            // run flag.
            if (mtmExecute.GetThreadCount() == 0)
            {
                string strSleep = Obremex.CommonLib.App.Global.config.getValue("Sleep");
                // A missing or empty "Sleep" setting gives 10 * 1000; a non-numeric value makes
                // int.Parse throw here.
                int nSleep = string.IsNullOrEmpty(strSleep) ? 10 * 1000 : int.Parse(strSleep);
                mtmExecute.ChangeSleepTimeOut(nSleep);
                mtmExecute.AddThread(execute_task, null, 1, null, null);
                mtmExecute.Start();
            }

            EnableRunTask = true;
        }

        public void PauseOrResumeTask()
        {
            if (mtmExecute.IsPause == true)
            {
                mtmExecute.Resume();
            }
            else
            {
                mtmExecute.Pause();
            }
        }


       /// <summary>
       /// Returns true on every path, including after an exception, and does nothing unless the run
       /// flag is set and the app is not a trial.
       /// </summary>
       public bool execute_task(object param)
        {
            try
            {
                if (EnableRunTask == false)
                    return true;

                //如果是试用版本不发送心跳 
                if (Obremex.CommonLib.App.Global.IsTrial)
                    return true;

                // Example: with the last heartbeat at 12:00, ticks before 12:10 skip the call and
                // the first tick at or after 12:10 sends one.
                if ((DateTime.Now - dtLastRequestTime4Pump).TotalMinutes >= 10)
                {
                    string r = User.Instance.Pump(Obremex.CommonLib.App.Global.Token);

                    switch (r)
                    {
                        case "input_valid":
                            break;
                        case "error":
                            break;
                        case "success":
                            dtLastRequestTime4Pump = DateTime.Now;
                            break;
                        case "offline":
                            // Only this result changes shared state outside this class; the other
                            // non-success results are just logged.
                            Global.Instance.IsOffLine = true;
                            break;
                        default:
                            break;
                    }
                    if (r != "success")
                    {
                        Log.OutputInfo(string.Format("PumpTime:{0} Result:{1}:", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), r));
                    }

                    // The timestamp is reset after every attempt, successful or not, so a failed
                    // heartbeat is not retried until another ten minutes pass.
                    dtLastRequestTime4Pump = DateTime.Now;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.OutputInfo("任务执行异常");
                Log.OutputException(ex);
                return true;
            }
        }

        public void stop()
        {
            mtmExecute.RemoveAllThread();
            EnableRunTask = false;
            mtmExecute.Stop();
        }

        public void close()
        {
            stop();
        }

    }
}
