/*
 * Checks RequestHelper's keep-alive worker through the MultiThreadManager held in its private
 * field mtmExecute, which is read by reflection.
 */
using System.Reflection;
using Obremex.CommonLib.Util;
using Xunit;

namespace Obremex.Download.Tests
{
    public class RequestHelperTests
    {
        [Fact]
        public void KeepAliveWorkerStartsPausesResumesAndCloses()
        {
            RequestHelper helper = new RequestHelper();
            MultiThreadManager manager = (MultiThreadManager)typeof(RequestHelper)
                .GetField("mtmExecute", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(helper);

            helper.LaunchTask();
            // A second launch is expected to add no thread.
            helper.LaunchTask();
            Assert.Equal(1, manager.GetThreadCount());
            // A true answer keeps MultiThreadManager's loop running the work again.
            Assert.True(helper.execute_task(null));

            helper.PauseOrResumeTask();
            Assert.True(manager.IsPause);
            helper.PauseOrResumeTask();
            Assert.False(manager.IsPause);

            // close is expected to remove every thread and clear EnableRunTask.
            helper.close();
            Assert.Equal(0, manager.GetThreadCount());
            Assert.False(helper.EnableRunTask);
        }
    }
}
