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
            // Stdin is closed first so cmd exits. Its output is only read after it exits, which
            // assumes the output is small enough not to fill the pipe buffer.
            p.WaitForExit();
            string returnString = p.StandardOutput.ReadToEnd();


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
                    // empty catch ignores it.
                    wc.DownloadFile(
                        "https://github.com/microsoft/winget-cli/releases/download/v1.2.10271/Microsoft.DesktopAppInstaller_8wekyb3d8bbwe.msixbundle",
                        "C:/Temp/winGetInstaller.msixbundle"
                        );
                    // Hands the bundle to its associated installer without waiting, so the next
                    // line may run while the file is still in use.
                    Process.Start("C:/Temp/winGetInstaller.msixbundle");
                    File.Delete("C:/Temp/winGetInstaller.msixbundle");
                }
                catch (Exception)
                {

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
