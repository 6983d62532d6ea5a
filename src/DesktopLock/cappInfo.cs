using System.Diagnostics;
using static System.Configuration.ConfigurationManager;

namespace DesktopLock
{
    public class cappInfo
    {
        public FileVersionInfo Version = FileVersionInfo.GetVersionInfo(typeof(cappInfo).Assembly.Location);
        public string Website = AppSettings["Website"];
        public string SupportMail = AppSettings["SupportMail"];
        public string ManagerMail = AppSettings["ManagerMail"];
        public string DebuggerTool = AppSettings["DebuggerTool"];
    }
}
