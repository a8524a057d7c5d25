/*
 * Holds the routines the setup steps run, each blocking until its work ends. Most build a command
 * line and pass it to RunCommand, which feeds it to a hidden cmd.exe and returns what cmd printed;
 * the callers here ignore that output. RenameComputer asks for a name through a modal dialog from
 * ShowInputDialogBox and passes the answer to the Win32 SetComputerName call.
 */
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace ComputerSetup
{
    public static class Procedures
    {
        #region Win32
        /// <summary>
        /// The new name set here takes effect after a restart.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern bool SetComputerName(string lpComputerName);
        #endregion

        #region Procedures
        public static void OfficeInstall()
        {

            // Both paths hang off the process's working directory, not the executable's folder, so
            // the ODT64 folder must be found there.
            string curDir = Directory.GetCurrentDirectory();

            // Each path is quoted so spaces survive cmd parsing; with a working directory of
            // C:\Setup the line is "C:\Setup\ODT64\setup.exe" /configure
            // "C:\Setup\ODT64\ODT64.xml".
            RunCommand("\"" + Path.Combine(curDir, "ODT64\\setup.exe") + "\" /configure \"" + Path.Combine(curDir, "ODT64\\ODT64.xml") + "\"");
        }
        public static void FirefoxInstall()
        {
            // -e asks winget for an exact id match; only this install also accepts source
            // agreements.
            RunCommand("winget install -e --id Mozilla.Firefox --accept-source-agreements");
        }
        public static void ChromeInstall()
        {
            RunCommand("winget install -e --id Google.Chrome");
        }
        public static void JavaInstall()
        {
            RunCommand("winget install -e --id Oracle.JavaRuntimeEnvironment");
        }
        public static void AcrobatInstall()
        {
            RunCommand("winget install -e --id Adobe.Acrobat.Reader.64-bit");
        }
        public static void OpenNCentral()
        {
            Process.Start("http://msp.example");
        }
        public static void RenameComputer()
        {
            string input = "...";
            // The dialog is pre-filled with "...", and that placeholder or an empty box counts as
            // "no answer"; Cancel leaves the name as it is. Keep the loop's sentinel the same as
            // this value.
            DialogResult result = ShowInputDialogBox(ref input, "What would you like to rename this computer to?", "Rename Computer", 300, 100);

            while (result == DialogResult.OK && (input == "..." || input == "")) result = ShowInputDialogBox(ref input, "Please input a valid computer name.", "Rename Computer", 300, 100);
            // Reached on Cancel, Esc or closing the dialog, leaving the name unchanged.
            if (result != DialogResult.OK) return;

            SetComputerName(input);
        }
        #endregion
        
        /// <summary>
        /// The line goes to cmd's stdin, which is then closed, so cmd runs it and exits at end of
        /// input; the whole output is read before waiting. The result holds cmd's banner and echoed
        /// prompt as well as the command's output, and stderr is not captured.
        /// </summary>
        public static string RunCommand(string input="")
        {
            Process p = new Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.Start();

            p.StandardInput.WriteLine(input);
            p.StandardInput.Flush();
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            p.Dispose();

            return output;
        }
        /// <summary>
        /// input is both the starting text and the result: it gets whatever the box holds when the
        /// dialog closes, even on Cancel. Enter and Esc act as OK and Cancel through AcceptButton
        /// and CancelButton.
        /// </summary>
        static DialogResult ShowInputDialogBox(ref string input, string prompt, string title = "Title", int width = 300, int height = 200)
        {
            System.Drawing.Size size = new System.Drawing.Size(width, height);
            Form inputBox = new Form();

            inputBox.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            inputBox.ClientSize = size;
            inputBox.Text = title;

            Label label = new Label();
            label.Text = prompt;
            label.Location = new Point(5, 5);
            label.Width = size.Width - 10;
            inputBox.Controls.Add(label);

            TextBox textBox = new TextBox();
            textBox.Size = new System.Drawing.Size(size.Width - 10, 23);
            textBox.Location = new Point(5, label.Location.Y + 20);
            textBox.Text = input;
            inputBox.Controls.Add(textBox);

            Button okButton = new Button();
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.Text = "&OK";
            // Buttons sit 80 pixels apart from the right edge: at 300 by 100, OK is at (140, 70)
            // and Cancel at (220, 70).
            okButton.Location = new Point(size.Width - 80 - 80, size.Height - 30);
            inputBox.Controls.Add(okButton);

            Button cancelButton = new Button();
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.Text = "&Cancel";
            cancelButton.Location = new Point(size.Width - 80, size.Height - 30);
            inputBox.Controls.Add(cancelButton);

            inputBox.AcceptButton = okButton;
            inputBox.CancelButton = cancelButton;

            DialogResult result = inputBox.ShowDialog();
            input = textBox.Text;
            // Text is read before disposal, since ShowDialog leaves the form undisposed.
            inputBox.Dispose();
            return result;
        }
    }
}
