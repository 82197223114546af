using System;
using System.Windows.Forms;
using TORBENIX.Basics;
using log4net;
using log4net.Config;
using Microsoft.Win32;

namespace DotNetCheck
{
  internal class Program
  {
        /// <summary>
        /// InstallDateHelper reads this to pick the 32-bit registry view and to trace error codes.
        /// </summary>
        public const bool isDebug = true;

        private static readonly ILog log = LogManager.GetLogger(typeof(Program));

        [STAThread]
        private static void Main()
        {
          XmlConfigurator.Configure();
          MessageBox.Show(Check(), "DotNetCheck");
        }

        /// <summary>
        /// Records the installation date and reports it, or InstallDateHelper's error codes where it can't.
        /// </summary>
        internal static string Check()
        {
          try
          {
            InstallDateHelper.DebugDetails();
            InstallDateHelper.SetInstallDate();
            return "Installed on " + InstallDateHelper.GetInstallDate();
          }
          catch (ApplicationException)
          {
            string text = string.Format("Error code {0}, internal error code {1}", InstallDateHelper.GetErrorCode(), InstallDateHelper.GetInternalErrorCode());
            log.Error(text);
            return text;
          }
        }
  }
}
