using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace ComputerSetup
{
    public partial class ComputerSetup : Form
    {
        public List<Action> actions = new List<Action>();

        public ComputerSetup()
        {
            InitializeComponent();
        }

        private void StartBtn_Click(object sender, EventArgs e)
        {
            // Steps run in list order. Each synchronous step blocks the UI thread until it
            // finishes.
            foreach (Action action in actions)
            {
                action.Run();
            }
        }

        private void ComputerSetup_Load(object sender, EventArgs e)
        {
            //Check if winget is installed
            if (!WinGetInstalled())
            {
                InstallWinGet();
            }

            if (WinGetInstalled())
            {
                actions.Add(new Action(displayName: "Office Install", type: actionType.OfficeInstall, form: this));
                actions.Add(new Action(displayName: "Firefox Install", type: actionType.FirefoxInstall, form: this));
                actions.Add(new Action(displayName: "Chrome Install", type: actionType.ChromeInstall, form: this));
                actions.Add(new Action(displayName: "Java Install", type: actionType.JavaInstall, form: this));
                actions.Add(new Action(displayName: "Acrobat Install", type: actionType.AcrobatInstall, form: this));
                actions.Add(new Action(displayName: "Open N-Central", type: actionType.OpenNCentral, form: this));
                actions.Add(new Action(displayName: "Computer Rename", type: actionType.RenameComputer, form: this));
            }
        }
        #region Winget Stuff
        public bool WinGetInstalled()
        {
            // Sends "winGet" to a hidden cmd and looks for "install" in what it prints. The help
            // text of a working winget lists that subcommand.
            Process p = new Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.Start();

            p.StandardInput.WriteLine("winGet");
            p.StandardInput.Flush();
            p.StandardInput.Close();
            // Stdin is closed first so cmd exits. Its output is read to the end before waiting, so
            // cmd never blocks on a full pipe buffer.
            string returnString = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            p.Dispose();


            return returnString.Contains("install");
        }
        public void InstallWinGet()
        {
            using (WebClient wc = new WebClient())
            {

                wc.Headers.Add("a", "a");
                try
                {
                    // The target folder must already exist; otherwise the download throws and the
                    // catch shows why.
                    wc.DownloadFile(
                        "https://github.com/microsoft/winget-cli/releases/download/v1.2.10271/Microsoft.DesktopAppInstaller_8wekyb3d8bbwe.msixbundle",
                        "C:/Temp/winGetInstaller.msixbundle"
                        );
                    // Hands the bundle to its associated installer and waits for it to close, so
                    // the file is deleted, and winget checked again, only once it is done.
                    Process.Start("C:/Temp/winGetInstaller.msixbundle")?.WaitForExit();
                    File.Delete("C:/Temp/winGetInstaller.msixbundle");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("winget could not be installed: " + ex.Message);
                }

            }
        }
        #endregion

        private void SelectAllChk_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Action action in actions)
            {
                // Setting each box to the master state overrides any per-step choices.
                action.checkBox.Checked = SelectAllChk.Checked;
            }
        }
    }
}
