/*
 * Tests the setup window by ticking its step checkboxes, clicking Start and reading back the lines
 * the run commands leave in the record file. xUnit builds a new instance for each test, so every
 * test gets a fresh form and a record emptied in the constructor. Record polls that file until the
 * expected line count appears. A Windows Forms timer answers the modal Rename Computer dialogs.
 * Parallel runs are turned off because every test shares the one record file named by the
 * environment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ComputerSetup.Tests
{
    /// <summary>
    /// Drives the real window as Program starts it, with stubs/run's stand-ins on PATH; what the
    /// Windows hosts were asked to do is read back from the stand-ins' record.
    /// </summary>
    public class ComputerSetupTests : IDisposable
    {
        /// <summary>
        /// The path comes from the environment so the test process and the commands it starts use
        /// the same file.
        /// </summary>
        readonly string record = Environment.GetEnvironmentVariable("STUBS_RECORD");
        readonly ComputerSetup form = new ComputerSetup();
        /// <summary>
        /// A Windows Forms timer ticks through the message loop, so it still fires while a modal
        /// dialog's loop blocks the clicking code.
        /// </summary>
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

        public ComputerSetupTests()
        {
            // Emptying the file here means Record counts only the lines this test caused.
            File.WriteAllText(record, "");
            form.Show();
        }

        public void Dispose()
        {
            // The timer goes first so no tick answers a dialog while the form is closing.
            timer.Dispose();
            form.Close();
        }

        /// <summary>
        /// The record once it holds the given number of lines, or after ten seconds: the browser
        /// is started without waiting for it.
        /// </summary>
        string[] Record(int lines)
        {
            // This waits at most 200 × 50 ms = 10 s. On timeout it returns the shorter record, so
            // the caller's assertion reports the failure rather than the loop.
            for (int wait = 0; wait < 200 && File.ReadAllLines(record).Length < lines; wait++)
            {
                Thread.Sleep(50);
            }
            return File.ReadAllLines(record);
        }

        T Find<T>(string name) where T : Control
        {
            // Single throws unless exactly one control, searched through all nested containers,
            // has the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        void StartWithOnly(params actionType[] types)
        {
            // Select All is cleared first because changing it sets every step's box. Doing it
            // after the loop would undo the selection.
            Find<CheckBox>("SelectAllChk").Checked = false;
            foreach (Action action in form.actions)
            {
                action.checkBox.Checked = types.Contains(action.type);
            }
            Find<Button>("StartBtn").PerformClick();
        }

        /// <summary>
        /// Answers each Rename Computer dialog that comes up with the next text (the last one again
        /// once they run out) and OK, or with Cancel for a null, and notes its prompt with the text
        /// it was filled with.
        /// </summary>
        List<string> AnswerRenameDialogs(params string[] answers)
        {
            List<string> prompts = new List<string>();
            List<Form> answered = new List<Form>();
            timer.Tick += (sender, e) =>
            {
                // The answered list keeps a dialog that is still open while it closes from being
                // answered again on the next tick.
                Form dialog = Application.OpenForms.Cast<Form>()
                    .FirstOrDefault(open => open.Text == "Rename Computer" && open.Visible && !answered.Contains(open));
                if (dialog == null) return;
                answered.Add(dialog);
                TextBox textBox = dialog.Controls.OfType<TextBox>().Single();
                // The label text is joined to the box's current text, for example "Please input a
                // valid computer name. []".
                prompts.Add(dialog.Controls.OfType<Label>().Single().Text + " [" + textBox.Text + "]");
                // With answers "...", "" and "SETUP-PC01", the third dialog has prompts.Count 3,
                // so it gets index 2. With a single answer, every dialog gets index 0.
                string answer = answers[Math.Min(prompts.Count, answers.Length) - 1];
                // A null answer leaves the text as it was and clicks Cancel.
                textBox.Text = answer ?? textBox.Text;
                ((Button)(answer == null ? dialog.CancelButton : dialog.AcceptButton)).PerformClick();
            };
            timer.Start();
            // The list fills later as ticks answer dialogs, so callers read it only after Start.
            return prompts;
        }

        [Fact]
        public void Launch_ListsTheSevenStepsCheckedInRows50PxApart()
        {
            Assert.Equal(
                new[] { "Office Install", "Firefox Install", "Chrome Install", "Java Install", "Acrobat Install", "Open N-Central", "Computer Rename" },
                form.actions.Select(action => action.displayName));
            Assert.Equal(
                new[]
                {
                    actionType.OfficeInstall, actionType.FirefoxInstall, actionType.ChromeInstall, actionType.JavaInstall,
                    actionType.AcrobatInstall, actionType.OpenNCentral, actionType.RenameComputer,
                },
                form.actions.Select(action => action.type).ToArray());
            for (int i = 0; i < form.actions.Count; i++)
            {
                Action action = form.actions[i];
                Assert.True(action.checkBox.Checked);
                Assert.Equal(action.displayName, action.checkBox.Text);
                Assert.Same(form.ListPnl, action.parent.Parent);
                // The rows sit 50 px apart from a 5 px top margin: the first at 5, the seventh at
                // 305.
                Assert.Equal(5 + 50 * i, action.parent.Top);
            }
        }

        [Fact]
        public void ActionsToRun_ClearsAndChecksEveryStep()
        {
            CheckBox selectAll = Find<CheckBox>("SelectAllChk");
            form.actions[2].checkBox.Checked = false;

            // Clearing Select All unchecks every step, including those still checked.
            selectAll.Checked = false;
            Assert.All(form.actions, action => Assert.False(action.checkBox.Checked));

            // Select All is checked again from a mix of checked and unchecked steps.
            form.actions[2].checkBox.Checked = true;
            selectAll.Checked = true;
            Assert.All(form.actions, action => Assert.True(action.checkBox.Checked));
        }

        [Fact]
        public void Start_RunsEveryCheckedStepInListOrder()
        {
            // The handler is registered before the click so the timer is already running when the
            // rename dialog opens.
            AnswerRenameDialogs("SETUP-PC01");
            Find<Button>("StartBtn").PerformClick();

            // The record holds seven lines: six commands plus the browser line.
            string[] lines = Record(7);
            // The browser line is checked on its own because nothing waits for it, so its place
            // among the others can vary.
            Assert.Contains("browser open http://msp.example", lines);
            Assert.Equal(
                new[]
                {
                    "office install O365ProPlusRetail en-us 64-bit Current",
                    "winget install Mozilla.Firefox",
                    "winget install Google.Chrome",
                    "winget install Oracle.JavaRuntimeEnvironment",
                    "winget install Adobe.Acrobat.Reader.64-bit",
                    "SetComputerName SETUP-PC01 (at the next restart)",
                },
                lines.Where(line => !line.StartsWith("browser ")));
        }

        [Fact]
        public void OfficeInstall_InstallsWhatTheShippedConfigurationAsks()
        {
            StartWithOnly(actionType.OfficeInstall);

            Assert.Equal(new[] { "office install O365ProPlusRetail en-us 64-bit Current" }, Record(1));
        }

        [Fact]
        public void OpenNCentral_OpensTheConsoleInTheBrowser()
        {
            StartWithOnly(actionType.OpenNCentral);

            Assert.Equal(new[] { "browser open http://msp.example" }, Record(1));
        }

        [Fact]
        public void RenameComputer_AsksAgainWhileThePlaceholderOrNothingStays()
        {
            // "..." is the text the first dialog opens with. Both it and an empty answer bring up
            // the dialog again.
            List<string> prompts = AnswerRenameDialogs("...", "", "SETUP-PC01");
            StartWithOnly(actionType.RenameComputer);

            Assert.Equal(
                new[]
                {
                    "What would you like to rename this computer to? [...]",
                    "Please input a valid computer name. [...]",
                    "Please input a valid computer name. []",
                },
                prompts);
            Assert.Equal(new[] { "SetComputerName SETUP-PC01 (at the next restart)" }, Record(1));
        }

        /// <summary>
        /// The first case cancels the first dialog. The second answers the placeholder, then
        /// cancels the repeated dialog.
        /// </summary>
        [Theory]
        [InlineData(1, null, "SETUP-PC01")]
        [InlineData(2, "...", null, "SETUP-PC01")]
        public void RenameComputer_CancelLeavesTheNameAsItIs(int dialogs, params string[] answers)
        {
            List<string> prompts = AnswerRenameDialogs(answers);
            StartWithOnly(actionType.RenameComputer);

            Assert.Equal(dialogs, prompts.Count);
            // The record is read at once, because a cancelled rename leaves nothing to wait for.
            Assert.Empty(File.ReadAllLines(record));
        }

        [Fact]
        public void RunCommand_ReturnsAnOutputLongerThanThePipeHolds()
        {
            string output = null;
            // seq 20000 writes more than a pipe buffer holds, so the command finishes only if its
            // output is read while it runs. The background thread lets the test fail after 10 s
            // instead of hanging the process.
            Thread command = new Thread(() => output = Procedures.RunCommand("seq 20000")) { IsBackground = true };
            command.Start();

            Assert.True(command.Join(10000), "the command still waits to write its output");
            Assert.EndsWith("\n20000\n", output);
        }

        [Fact]
        public void Start_SkipsTheUncheckedSteps()
        {
            StartWithOnly(actionType.FirefoxInstall, actionType.ChromeInstall);

            Assert.Equal(new[] { "winget install Mozilla.Firefox", "winget install Google.Chrome" }, Record(2));
        }
    }
}
