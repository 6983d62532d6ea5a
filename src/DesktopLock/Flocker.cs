using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using IxberixSoftware.Controls;
using ValtaFen;

namespace DesktopLock
{
    public class fError : System.Windows.Forms.Form
    {
        private System.Exception exception;
        private cappInfo appInfo;
        private AdvancedMailExtractor.cEmailParser emailParser;
        private System.ComponentModel.IContainer components;
        private IxberixSoftware.Controls.MyPanel panel1;
        private IxberixSoftware.Controls.MyButton btnReportToManager;
        private IxberixSoftware.Controls.MyButton btnSendAppReport;
        private IxberixSoftware.Controls.MyLabel lblSendReport;
        private IxberixSoftware.Controls.MyLinkLabel lnkWebsite;
        private IxberixSoftware.Controls.MyLabel lblSupport;
        private IxberixSoftware.Controls.MyLinkLabel lnkSupportMail;
        private IxberixSoftware.Controls.MyLabel lblExeVersion;
        private IxberixSoftware.Controls.MyLabel lblProductVersion;
        private IxberixSoftware.Controls.MyButton btnDebugger;
        private IxberixSoftware.Controls.MyLinkLabel lnkDebuggerTool;
        private IxberixSoftware.Controls.MyGroupBox grpAppInfo;
        private IxberixSoftware.Controls.MyTextBox txtApplicationName;
        private IxberixSoftware.Controls.MyLabel lblSoftwareName;
        private IxberixSoftware.Controls.MyTextBox txtAppVersion;
        private IxberixSoftware.Controls.MyLabel lblAppVersion;
        private IxberixSoftware.Controls.MyLabel lblCompany;
        private IxberixSoftware.Controls.MyButton btnContinue;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public fError(System.Exception exp)
        {
            appInfo = new cappInfo();
            emailParser = new AdvancedMailExtractor.cEmailParser();
            exception = exp;

            System.IO.StreamWriter theWriter = new System.IO.StreamWriter
            (
                Path.Combine
                (
                    Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath),
                    "ex.txt"
                ),
                true
            );

            theWriter.WriteLine("=====================================================================\r\n" + DateTime.Now.ToString());
            theWriter.WriteLine(exp);
            theWriter.WriteLine("--------------------------------------------------------------------------------\r\n");

            theWriter.Flush();
            theWriter.Close();

            InitializeComponent(exp.Message);
            SetupApplicationInfo();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent(string message)
        {
            components = new System.ComponentModel.Container();
            panel1 = new MyPanel();
            btnSendAppReport = new MyButton();
            btnReportToManager = new MyButton();
            btnDebugger = new MyButton();
            btnContinue = new MyButton();
            lblSendReport = new MyLabel();
            grpAppInfo = new MyGroupBox();
            lblSoftwareName = new MyLabel();
            txtApplicationName = new MyTextBox();
            lblAppVersion = new MyLabel();
            txtAppVersion = new MyTextBox();
            lblCompany = new MyLabel();
            lblProductVersion = new MyLabel();
            lblExeVersion = new MyLabel();
            lnkWebsite = new MyLinkLabel();
            lblSupport = new MyLabel();
            lnkSupportMail = new MyLinkLabel();
            lnkDebuggerTool = new MyLinkLabel();
            SuspendLayout();
            panel1.Controls.AddRange(new Control[] { btnSendAppReport, btnReportToManager, btnDebugger, btnContinue });
            panel1.Dock = DockStyle.Bottom;
            panel1.Height = 40;
            btnSendAppReport.SetBounds(10, 8, 130, 25);
            btnSendAppReport.Text = "Send App Report";
            btnSendAppReport.Click += btnSendAppReport_Click;
            btnReportToManager.SetBounds(145, 8, 130, 25);
            btnReportToManager.Text = "Report to Manager";
            btnReportToManager.Click += btnSendAppReport_Click;
            btnDebugger.SetBounds(280, 8, 80, 25);
            btnDebugger.Text = "Debugger";
            btnDebugger.Click += btnDebugger_Click;
            btnContinue.SetBounds(365, 8, 80, 25);
            btnContinue.Text = "Continue";
            btnContinue.Click += btnContinue_Click;
            lblSendReport.Dock = DockStyle.Top;
            lblSendReport.Height = 60;
            lblSendReport.Text = message + "\r\n\r\nPlease send the error report.";
            grpAppInfo.Controls.AddRange(new Control[] { lblSoftwareName, txtApplicationName, lblAppVersion, txtAppVersion, lblCompany, lblProductVersion, lblExeVersion, lnkWebsite, lblSupport, lnkSupportMail, lnkDebuggerTool });
            grpAppInfo.Dock = DockStyle.Fill;
            grpAppInfo.Text = "Application";
            lblSoftwareName.SetBounds(10, 25, 80, 20);
            lblSoftwareName.Text = "Software:";
            txtApplicationName.SetBounds(90, 22, 340, 20);
            lblAppVersion.SetBounds(10, 50, 80, 20);
            lblAppVersion.Text = "Version:";
            txtAppVersion.SetBounds(90, 47, 340, 20);
            lblCompany.SetBounds(10, 75, 420, 20);
            lblProductVersion.SetBounds(10, 95, 420, 20);
            lblExeVersion.SetBounds(10, 115, 420, 20);
            lnkWebsite.SetBounds(10, 135, 420, 20);
            lnkWebsite.LinkClicked += lnkWebsite_LinkClicked;
            lblSupport.SetBounds(10, 155, 80, 20);
            lblSupport.Text = "Support:";
            lnkSupportMail.SetBounds(90, 155, 340, 20);
            lnkSupportMail.LinkClicked += lnkSupportMail_LinkClicked;
            lnkDebuggerTool.SetBounds(10, 175, 420, 20);
            lnkDebuggerTool.Text = "Debugger tool";
            lnkDebuggerTool.LinkClicked += lnkDebuggerTool_LinkClicked;
            ClientSize = new Size(460, 320);
            Controls.AddRange(new Control[] { grpAppInfo, lblSendReport, panel1 });
            Text = "Error";
            ResumeLayout(false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ReadExceptionLog()
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "ex.txt"));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SendSoftwareMessage(string subject, string report, string sendTo)
        {
            try
            {
                using (System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient())
                    client.Send(new System.Net.Mail.MailMessage { To = { sendTo }, Subject = subject, Body = report });
                return true;
            }
            catch (System.Net.Mail.SmtpException)
            {
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnContinue_Click(object o, System.EventArgs t)
        {
            Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnHide_Click(object o, System.EventArgs t)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkWebsite_LinkClicked(object o, System.Windows.Forms.LinkLabelLinkClickedEventArgs t)
        {
            OpenLink(appInfo.Website);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnDebugger_Click(object o, System.EventArgs t)
        {
            System.Diagnostics.Debugger.Break();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnExit_Click(object o, System.EventArgs t)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnSendAppReport_Click(object o, System.EventArgs t)
        {
            string sendTo = o == btnReportToManager ? appInfo.ManagerMail : appInfo.SupportMail;

            if (!emailParser.IsEmail(sendTo))
                MessageBox.Show("No e-mail address: the report was not sent.");
            else
                MessageBox.Show(SendSoftwareMessage(appInfo.Version.ProductName + " " + appInfo.Version.ProductVersion + " error report", ReadExceptionLog(), sendTo) ? "The report was sent." : "The report could not be sent.");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkSupportMail_LinkClicked(object o, System.Windows.Forms.LinkLabelLinkClickedEventArgs t)
        {
            OpenLink("mailto:" + appInfo.SupportMail);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkDebuggerTool_LinkClicked(object o, System.Windows.Forms.LinkLabelLinkClickedEventArgs t)
        {
            OpenLink(appInfo.DebuggerTool);
        }

        private static void OpenLink(string link)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", link);
            else
                System.Diagnostics.Process.Start(link);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetupApplicationInfo()
        {
            txtApplicationName.Text = appInfo.Version.ProductName;
            txtAppVersion.Text = appInfo.Version.ProductVersion;
            lblCompany.Text = appInfo.Version.CompanyName;
            lblProductVersion.Text = "Product version: " + appInfo.Version.ProductVersion;
            lblExeVersion.Text = "Exe version: " + appInfo.Version.FileVersion;
            lnkWebsite.Text = appInfo.Website;
            lnkSupportMail.Text = appInfo.SupportMail;
        }
    }

    public class Flocker : System.Windows.Forms.Form
    {
        private bool preview;
        private Persistence.UserSettings settings;
        private bool registerMode;
        private bool lockActive;
        private System.ComponentModel.IContainer components;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Flocker(bool prev)
        {
            preview = prev;
            registerMode = false;
            settings = new Persistence.UserSettings(this);

            BackgroundThread.SetPassword();

            InitializeComponent();

            if (!preview)
                settings.EnablePasswordInput(BackgroundThread.FINGERPRINT_SCAN_FORCED != 0x01);
            else
                settings.EnablePasswordInput(false);

            settings.SetKeyboardEncryption(BackgroundThread.ENCRYPT_KEYBOARD_ON);

            BackColor = Color.FromArgb(
                BackgroundThread.APP_BASE_R,
                BackgroundThread.APP_BASE_G,
                BackgroundThread.APP_BASE_B);

            settings.SetBaseColor(
                BackgroundThread.APP_BASE_R,
                BackgroundThread.APP_BASE_G,
                BackgroundThread.APP_BASE_B);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Flocker(Color lockerColor)
        {
            InitializeComponent();

            preview = true;
            registerMode = true;
            settings = new Persistence.UserSettings(this);

            settings.EnablePasswordInput(true);
            settings.SetBaseColor(lockerColor.R, lockerColor.G, lockerColor.B);

            BackColor = lockerColor;
            Text = "Register";
            settings.SetKeyboardEncryption(false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Flocker(CVirtualDesktop vir)
        {
            preview = true;
            registerMode = false;
            settings = new Persistence.UserSettings(vir);

            BackgroundThread.SetPassword();
            InitializeComponent();
            Controls.Add(vir);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Flocker_FormClosing(object o, System.Windows.Forms.FormClosingEventArgs t)
        {
            if (lockActive)
                t.Cancel = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Flocker_Load(object o, EventArgs t)
        {
            SetupLocker();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Flocker_Shown(object o, EventArgs t)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Flocker_Activated(object o, EventArgs t)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Flocker_Deactivate(object o, EventArgs t)
        {
            if (lockActive)
                Activate();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetupLocker()
        {
            if (preview)
                return;

            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            TopMost = true;
            lockActive = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Flocker_MouseDown(object o, System.Windows.Forms.MouseEventArgs t)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Flocker_MouseUp(object o, System.Windows.Forms.MouseEventArgs t)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Flocker_KeyDown(object o, KeyEventArgs t)
        {
            if (t.KeyCode != Keys.Enter)
                return;

            if (registerMode)
            {
                if (settings.Password.Length == 0)
                    return;

                settings.SavePassword();
                Close();
            }
            else if (settings.Password == BackgroundThread.PASSWORD)
            {
                lockActive = false;
                Close();
            }
            else
                settings.ClearPassword();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ClientSize = new Size(640, 480);
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Desktop Lock";
            Deactivate += Flocker_Deactivate;
            FormClosing += Flocker_FormClosing;
            Load += Flocker_Load;
            KeyDown += Flocker_KeyDown;
        }
    }
}
