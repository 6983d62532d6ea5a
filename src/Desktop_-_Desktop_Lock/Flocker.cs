using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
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
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent(string o)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ReadExceptionLog()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SendSoftwareMessage(string subject, string report, string sendTo)
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnContinue_Click(object o, System.EventArgs t)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnHide_Click(object o, System.EventArgs t)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkWebsite_LinkClicked(object o, System.Windows.Forms.LinkLabelLinkClickedEventArgs t)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnDebugger_Click(object o, System.EventArgs t)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnExit_Click(object o, System.EventArgs t)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnSendAppReport_Click(object o, System.EventArgs t)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkSupportMail_LinkClicked(object o, System.Windows.Forms.LinkLabelLinkClickedEventArgs t)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkDebuggerTool_LinkClicked(object o, System.Windows.Forms.LinkLabelLinkClickedEventArgs t)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetupApplicationInfo()
        {
        }
    }

    public class Flocker : System.Windows.Forms.Form
    {
        private bool previous;
        private Persistence.UserSettings settings;
        private bool registerMode;
        private bool lockActive;
        private System.ComponentModel.IContainer components;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Flocker(bool prev)
        {
            previous = prev;
            registerMode = false;
            settings = new Persistence.UserSettings(this);

            BackgroundThread.SetPassowrd();

            InitializeComponent();

            if (!previous)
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

            previous = true;
            registerMode = true;
            settings = new Persistence.UserSettings(this);

            settings.EnablePasswordInput(true);
            settings.SetBaseColor(lockerColor.R, lockerColor.G, lockerColor.B);

            BackColor = lockerColor;
            Text = "Register";
            settings.SetKeyboardEncryption(false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Flocker(CvirualDesktop vir)
        {
            previous = true;
            registerMode = false;
            settings = new Persistence.UserSettings(vir);

            BackgroundThread.SetPassowrd();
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
            if (previous)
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
            this.SuspendLayout();
            // 
            // Flocker
            // 
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.KeyPreview = true;
            this.Name = "Flocker";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Desktop Lock";
            this.Deactivate += new System.EventHandler(this.Flocker_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Flocker_FormClosing);
            this.Load += new System.EventHandler(this.Flocker_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Flocker_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
