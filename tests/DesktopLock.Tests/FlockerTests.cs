using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DesktopLock.Tests
{
    public class FlockerTests
    {
        private string file;

        public FlockerTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            file = Persistence.UserSettings.FileName;
        }

        private Form Show(string password, params string[] args)
        {
            if (password != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllLines(file, new string[] { password, "#336699" });
            }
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
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(Keys.Enter) });
            return (TextBox)input;
        }

        [Fact]
        public void RegisterSavesPasswordAndColour()
        {
            Form form = Show(null, "/register", "#336699");
            Enter(form, "");
            Assert.True(form.Visible);
            Assert.False(File.Exists(file));

            Enter(form, "secret");
            Assert.False(form.Visible);
            Assert.Equal(new string[] { "secret", "#336699" }, File.ReadAllLines(file));
        }

        [Fact]
        public void NoPasswordStartsRegister()
        {
            Form form = Show(null);
            Assert.Equal("Register", form.Text);
            form.Close();
        }

        [Fact]
        public void LockStaysUntilThePassword()
        {
            Form form = Show("secret");
            Assert.Equal("#336699", System.Drawing.ColorTranslator.ToHtml(form.BackColor));
            Assert.True(form.TopMost);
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
    }
}
