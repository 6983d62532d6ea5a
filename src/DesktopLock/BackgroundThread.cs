using System.Drawing;
using System.IO;

namespace DesktopLock
{
    public static class BackgroundThread
    {
        public const int FINGERPRINT_SCAN_FORCED = 0x00;
        public const bool ENCRYPT_KEYBOARD_ON = true;

        public static int APP_BASE_R = 0x00, APP_BASE_G = 0x33, APP_BASE_B = 0x66;
        public static string PASSWORD;

        public static void SetPassword()
        {
            PASSWORD = null;

            if (!File.Exists(Persistence.UserSettings.FileName))
                return;

            string[] lines = File.ReadAllLines(Persistence.UserSettings.FileName);
            Color baseColor = ColorTranslator.FromHtml(lines[1]);

            PASSWORD = lines[0];
            APP_BASE_R = baseColor.R;
            APP_BASE_G = baseColor.G;
            APP_BASE_B = baseColor.B;
        }
    }
}
