using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DesktopLock.Tests
{
    public class FlockerTests
    {
        private string file;

        public FlockerTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.GetTempPath() + Guid.NewGuid());
            file = Persistence.UserSettings.FileName;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
        }

        private Form Show(string password, params string[] args)
        {
            if (password != null)
                File.WriteAllLines(file, new string[] { password, "#336699" });
            Form form = Program.Start(args);
            form.Show();
            return form;
        }

        private static TextBox Enter(Form form, string text)
        {
            Control input = form;
            while (!(input is TextBox))
                input = form.GetNextControl(input, true);
            input.Text = text;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(Keys.Enter) });
            return (TextBox)input;
        }

        [Fact]
        public void WithNoPasswordRegisterSavesOne()
        {
            Form form = Show(null);
            Enter(form, "");
            Assert.True(form.Visible);
            Assert.False(File.Exists(file));

            Enter(form, "secret");
            Assert.False(form.Visible);
            Assert.Equal(new string[] { "secret", System.Drawing.ColorTranslator.ToHtml(form.BackColor) }, File.ReadAllLines(file));
        }

        [Fact]
        public void LockStaysUntilThePassword()
        {
            Form form = Show("secret");
            Assert.Equal(0x336699, form.BackColor.ToArgb() & 0xFFFFFF);
            form.Close();
            Assert.True(form.Visible);
            Assert.Equal("", Enter(form, "wrong").Text);
            Assert.True(form.Visible);

            Enter(form, "secret");
            Assert.False(form.Visible);
        }

        [Fact]
        public void PreviewHasNoInputAndCloses()
        {
            Form form = Show("secret", "/preview");
            Assert.False(Enter(form, "").Visible);
            form.Close();
            Assert.False(form.Visible);
        }

        [Fact]
        public void DesktopShowsPictureWithInput()
        {
            Form form = Show("secret", "/desktop");
            Control desktop = form.Controls[0];
            Assert.Equal(SystemInformation.VirtualScreen.Size, desktop.BackgroundImage.Size);
            Assert.Same(desktop, Enter(form, "wrong").Parent);
            Enter(form, "secret");
            Assert.False(form.Visible);
        }

        [Fact]
        public void ErrorIsLoggedAndShownWithAppInfo()
        {
            Form form = Show("secret", "/register", "nocolour");
            string texts = "";
            for (Control c = form; c != null; c = form.GetNextControl(c, true))
                texts += c.Text + "\n";
            Assert.Contains("nocolour", texts);
            Assert.Contains("\nDesktop Lock\n", texts);
            Assert.Contains("nocolour", File.ReadAllText(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ex.txt")));
            form.Close();
        }

        [Fact]
        public void ReportIsSentOnlyWhenTheServerTakesIt()
        {
            Assert.True(fError.SendSoftwareMessage("Error report", "report", "support@example.com"));
            Assert.False(fError.SendSoftwareMessage("Error report", "report", new string('x', 600) + "@example.com"));
        }
    }
}
