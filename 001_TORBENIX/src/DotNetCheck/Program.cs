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
        /// Util3 reads this to pick the 32-bit registry view and to trace error codes.
        /// </summary>
        public const bool isDebug = true;

  }
}
