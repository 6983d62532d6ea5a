using System;
using System.Drawing;
using System.Windows.Forms;
using ValtaFen;

namespace DesktopLock
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.ThreadException += (sender, e) => new fError(e.Exception).ShowDialog();
            Application.Run(Start(args));
        }

        public static Form Start(string[] args)
        {
            string mode = args.Length > 0 ? args[0] : "";

            try
            {
                BackgroundThread.SetPassword();

                if (mode == "/register" || BackgroundThread.PASSWORD == null)
                    return new Flocker(args.Length > 1 ? ColorTranslator.FromHtml(args[1]) : Color.FromArgb(BackgroundThread.APP_BASE_R, BackgroundThread.APP_BASE_G, BackgroundThread.APP_BASE_B));
                if (mode == "/preview")
                    return new Flocker(true);
                if (mode == "/desktop")
                    return new Flocker(new CVirtualDesktop());
                return new Flocker(false);
            }
            catch (Exception exception)
            {
                return new fError(exception);
            }
        }
    }
}
