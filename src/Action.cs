/*
 * Builds one checkable row per setup step inside the form's list panel and, when started, runs the
 * matching routine in Procedures. The constructor stores its arguments, then creates the row panel
 * and then the checkbox, which takes its parent and size from that panel. The form owns the list
 * of actions, and a row's vertical slot comes from its place in that list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace ComputerSetup
{
    public class Action
    {
        public string displayName;
        public actionType type;

        /// <summary>
        /// Recomputes the row's slot from its current index in the form's list, 50 pixels per row,
        /// so index 2 gives (5, 105); it matches SetupPanel's result once this action is in the
        /// list.
        /// </summary>
        public Point parentLocation
        {
            get
            {
                return new Point(
                    5,
                    5 + (50 * computerSetup.actions.IndexOf(this))
                    );
            }
        }
        public Panel parent;
        public CheckBox checkBox;
        /// <summary>
        /// The form passed to the constructor; the constructor must set it before SetupPanel
        /// reads ListPnl and actions.
        /// </summary>
        ComputerSetup computerSetup;
        public bool canRunAsync = false;
        public Action(string displayName, actionType type, ComputerSetup form, bool canRunAsync = false)
        {
            this.displayName = displayName;
            this.type = type;
            this.computerSetup = form;
            this.canRunAsync = canRunAsync;
            SetupPanel();
            SetupCheckBox();
        }
        void SetupPanel()
        {
            #region Panel
            parent = new Panel();
            //Settings
            parent.Parent = computerSetup.ListPnl;
            parent.BorderStyle = BorderStyle.FixedSingle;
            parent.Width = parent.Parent.Width - 32;
            parent.Height = 50;
            // Uses the list count because the form adds this action only after the constructor
            // returns, so the count equals the row's future index: the first row sits at y 5, the
            // third at y 105. Height 50 equals the stride, so rows touch.
            parent.Location = new Point(
                5,
                5 + (50 * computerSetup.actions.Count)
                );
            parent.BackColor = Color.LightGray;
            computerSetup.ListPnl.Controls.Add(parent);
            #endregion
        }
        void SetupCheckBox()
        {
            #region Checkbox
            checkBox = new CheckBox();
            //Settings
            checkBox.Text = displayName;
            // Every step starts selected, matching the select-all box's initial checked state.
            checkBox.Checked = true;
            checkBox.Location = new Point(5, 0);
            checkBox.Parent = parent;
            checkBox.BackColor = Color.LightGray;
            checkBox.Width = checkBox.Parent.Width;
            checkBox.Height = checkBox.Parent.Height;
            checkBox.Font = new Font("Arial", 17, FontStyle.Regular);
            checkBox.TextAlign = ContentAlignment.MiddleLeft;
            parent.Controls.Add(checkBox);
            #endregion
        }
        void RefreshPositioning()
        {
            parent.Location = parentLocation;
        }
        public void Run()
        {
            if (!checkBox.Checked) return;

            // An async run returns at once, so the Start loop moves on while this step still
            // works; a synchronous run blocks the caller, the UI thread when started from the
            // Start button.
            if(canRunAsync) new Thread(new ThreadStart(RunProcedure)).Start();
            else RunProcedure();
        }
        public void RunProcedure()
        {
            // Each enum value has one branch, and a value with no branch does nothing.
            if (type == actionType.OfficeInstall)
            {
                Procedures.OfficeInstall();
            }
            else if (type == actionType.FirefoxInstall)
            {
                Procedures.FirefoxInstall();
            }
            else if (type == actionType.ChromeInstall)
            {
                Procedures.ChromeInstall();
            }
            else if (type == actionType.JavaInstall)
            {
                Procedures.JavaInstall();
            }
            else if (type == actionType.AcrobatInstall)
            {
                Procedures.AcrobatInstall();
            }
            else if (type == actionType.OpenNCentral)
            {
                Procedures.OpenNCentral();
            }
            else if (type == actionType.RenameComputer)
            {
                Procedures.RenameComputer();
            }
        }
    }
    public enum actionType
    {
        OfficeInstall, FirefoxInstall, ChromeInstall, JavaInstall, AcrobatInstall, OpenNCentral, RenameComputer
    }
}
