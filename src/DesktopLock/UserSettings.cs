using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Persistence
{
    public class UserSettings
    {
        private IxberixSoftware.Controls.MyTextBox txtPassword = new IxberixSoftware.Controls.MyTextBox();
        private Color baseColor;

        public UserSettings(Control owner)
        {
            txtPassword.Width = 200;
            txtPassword.UseSystemPasswordChar = true;
            owner.Controls.Add(txtPassword);
            owner.Layout += delegate
            {
                txtPassword.Location = new Point((owner.ClientSize.Width - txtPassword.Width) / 2, (owner.ClientSize.Height - txtPassword.Height) / 2);
            };
        }

        public static string FileName => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DesktopLock", "password.txt");

        public string Password => txtPassword.Text;

        public void EnablePasswordInput(bool enable) => txtPassword.Visible = enable;

        public void SetKeyboardEncryption(bool encrypt) => txtPassword.UseSystemPasswordChar = encrypt;

        public void SetBaseColor(int r, int g, int b) => baseColor = Color.FromArgb(r, g, b);

        public void ClearPassword() => txtPassword.Clear();

        public void SavePassword()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            File.WriteAllLines(FileName, new string[] { txtPassword.Text, ColorTranslator.ToHtml(baseColor) });
        }
    }
}
