/*
 * Starts RequestHelper's task, runs MainForm on an STA thread as Windows Forms requires until it
 * closes, then closes the task.
 */
using System;
using System.Windows.Forms;
using Obremex.Download.UI;

namespace Obremex.Download
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            RequestHelper.Instance.LaunchTask();
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
            RequestHelper.Instance.close();
        }
    }
}
