using System.IO;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using PelneBex.Configuration;
using PelneBex.DataLayer;
using PelneBex.ScheduleEditor;
using DropDownList = PelneBex.WinForms.Controls.DropDownList.DropDownList;
using PelneBex.WinForms.Controls.GridEdit;
using Xunit;

namespace PelneBex.Tests
{
    public class EditorTests
    {
        /// <summary>
        /// Writes two events: a daily console av.exe at 02:05 and a weekly Spooler service stop at
        /// 03:30 on Sunday.
        /// </summary>
        static ConfigurationData WriteSchedule()
        {
            ConfigurationData config = TestData.Install();
            File.WriteAllText(config.GetFullScheduleFileName(), "<PelneBex><ScheduledEvents>"
                + "<Event><ID>1</ID><ProcessName>av.exe</ProcessName><ProcessType>Console</ProcessType><ProcessAction>Execute</ProcessAction><ProcessPath>/opt/av/</ProcessPath><ExecuteHour>2</ExecuteHour><ExecuteMinutes>5</ExecuteMinutes><Frequency>Daily</Frequency><Monday>True</Monday></Event>"
                + "<Event><ID>2</ID><ProcessName>Spooler</ProcessName><ProcessType>Service</ProcessType><ProcessAction>Stop</ProcessAction><ExecuteHour>3</ExecuteHour><ExecuteMinutes>30</ExecuteMinutes><Frequency>Weekly</Frequency><Sunday>True</Sunday></Event>"
                + "</ScheduledEvents></PelneBex>");
            return config;
        }

        static void Press(Control form, string button)
        {
            TestData.Field<Button>(form, button).PerformClick();
        }

        /// <summary>Fills the Add dialog with a weekly console event that waits 1 h 5 min.</summary>
        static void FillConsoleEvent(ScheduleEditForm form)
        {
            // Selects the dropdown entry by index, so reordering the process types or frequencies
            // changes what this dialog builds.
            TestData.Field<DropDownList>(form, "cboProcessType").SelectedIndex = 1;
            TestData.Field<TextBox>(form, "txtProcessName").Text = "defrag.exe";
            // The trailing backslash is required; without it OK fails with the path error checked
            // in the mistakes test.
            TestData.Field<TextBox>(form, "txtProcessPath").Text = @"/opt/tools\";
            TestData.Field<DropDownList>(form, "cboFrequency").SelectedIndex = 1;
            foreach (string day in new[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" })
                TestData.Field<CheckBox>(form, "chk" + day).Checked = day == "Tuesday" || day == "Friday";
            TestData.Field<CheckBox>(form, "chkWait").Checked = true;
            // The wait time is typed through Text rather than picked by index.
            TestData.Field<DropDownList>(form, "cboWaitHour").Text = "1";
            TestData.Field<DropDownList>(form, "cboWaitMinutes").Text = "5";
        }

        [Fact]
        public void TheEditorListsAddsDeletesAndKeepsTheEvents()
        {
            ConfigurationData config = WriteSchedule();
            string[] captions = null;
            int rowsBefore = 0, rowsAfter = 0;
            // Handlers must be registered before the form opens, because the form is shown modally
            // and blocks the calling code.
            TestData.WhenShown<ScheduleEditorForm>(editor =>
            {
                C1FlexGrid grid = TestData.Field<C1FlexGrid>(TestData.Field<GridEditControl>(editor, "grdSchedule"), "grdMain");
                captions = new[] { grid.Cols[0].Caption, grid.Cols[1].Caption, grid.Cols[2].Caption, grid.Cols[6].Caption };
                // C1FlexGrid counts its fixed header row in Rows.Count, so 3 means two events,
                // both before and after the add and the delete.
                rowsBefore = grid.Rows.Count;
                // Registered before the Add click so that it is waiting when the modal dialog
                // opens.
                TestData.WhenShown<ScheduleEditForm>(form => { FillConsoleEvent(form); Press(form, "btnOK"); });
                Press(TestData.Field<GridEditControl>(editor, "grdSchedule"), "btnAdd");
                // Selects the first event, av.exe, as the row to delete.
                grid.BindingContext[grid.DataSource].Position = 0;
                // Delete also opens the edit dialog, which is confirmed with OK.
                TestData.WhenShown<ScheduleEditForm>(form => Press(form, "btnOK"));
                Press(TestData.Field<GridEditControl>(editor, "grdSchedule"), "btnDelete");
                rowsAfter = grid.Rows.Count;
                Press(editor, "btnOK");
            });

            // Runs the editor's entry point, which returns only once the handler above presses OK.
            typeof(ScheduleEditorForm).Assembly.EntryPoint.Invoke(null, null);

            Assert.Equal(new[] { "Scheduled Hour", "Scheduled Minute", "Category", "Name" }, captions);
            Assert.Equal(3, rowsBefore);
            Assert.Equal(3, rowsAfter);
            ScheduleDataSet.ScheduleDataTable saved = new ScheduleAdapter(config.GetFullScheduleFileName(), config.GetFullScheduleBackupFileName()).Select().Schedule;
            Assert.Equal(2, saved.Count);
            // The deleted av.exe is gone, the Spooler row moves first, and the new event is
            // appended after it.
            Assert.Equal("Spooler", saved[0].ProcessName);
            ScheduleDataSet.ScheduleRow added = saved[1];
            Assert.Equal("defrag.exe", added.ProcessName);
            Assert.True(added.Tuesday && added.Friday && !added.Monday);
            Assert.Equal(1, added.WaitHours);
            Assert.Equal(5, added.WaitMinutes);
            // The backup holds the schedule as it was before the save, so the deleted av.exe is
            // still in it.
            Assert.Contains("av.exe", File.ReadAllText(config.GetFullScheduleBackupFileName()));
        }

        [Fact]
        public void MistakesKeepTheDialogOpenWithTheirError()
        {
            ScheduleDataSet.ScheduleDataTable table = new ScheduleDataSet().Schedule;
            var errors = new System.Collections.Generic.List<string>();
            TestData.WhenShown<ScheduleEditForm>(form =>
            {
                ErrorProvider provider = TestData.Field<ErrorProvider>(form, "CriticalErrorProvider");
                // Each failed OK leaves the dialog open and sets an error on the offending
                // control, which is read back through the ErrorProvider.
                Press(form, "btnOK");
                errors.Add(provider.GetError(TestData.Field<Control>(form, "pnlProcessName")));
                FillConsoleEvent(form);
                // Drops the trailing backslash to trigger the path error.
                TestData.Field<TextBox>(form, "txtProcessPath").Text = "/opt/tools";
                Press(form, "btnOK");
                errors.Add(provider.GetError(TestData.Field<Control>(form, "txtProcessPath")));
                TestData.Field<TextBox>(form, "txtProcessPath").Text = @"/opt/tools\";
                // Clearing both days leaves a weekly schedule with no days, which OK must reject.
                TestData.Field<CheckBox>(form, "chkTuesday").Checked = false;
                TestData.Field<CheckBox>(form, "chkFriday").Checked = false;
                Press(form, "btnOK");
                errors.Add(provider.GetError(TestData.Field<Control>(form, "cboFrequency")));
                // Switching to daily checks every day and disables the weekly group, which is what
                // "True False" records.
                TestData.Field<DropDownList>(form, "cboFrequency").SelectedIndex = 0;
                errors.Add(TestData.Field<CheckBox>(form, "chkSunday").Checked + " " + TestData.Field<GroupBox>(form, "grpWeekly").Enabled);
                Press(form, "btnOK");
            });

            ScheduleDriver driver = new ScheduleDriverOver(table);
            // Add returns the new row only after the dialog closes with OK.
            ScheduleDataSet.ScheduleRow row = (ScheduleDataSet.ScheduleRow)driver.Add(table);

            Assert.Equal("The process name must be specified.", errors[0]);
            Assert.EndsWith("must end with a backslash [ \\ ].", errors[1]);
            Assert.Equal("Weekly schedule has been chosen, but no days of the week have been specified.", errors[2]);
            Assert.Equal("True False", errors[3]);
            Assert.Equal("Daily", row.Frequency);
            // The row stores the daily schedule with all days set, not only the ones that were
            // ticked before.
            Assert.True(row.Monday && row.Sunday);
        }

        [Fact]
        public void CancellingAChangedEventAsksAndDiscardsOnNo()
        {
            ConfigurationData config = WriteSchedule();
            ScheduleDriver driver = new ScheduleDriver(new ScheduleAdapter(config.GetFullScheduleFileName(), config.GetFullScheduleBackupFileName()));
            TestData.WhenShown<ScheduleEditForm>(form =>
            {
                TestData.Field<TextBox>(form, "txtDescription").Text = "kept";
                Press(form, "btnOK");
            });
            // The first edit is confirmed, so "kept" is stored and Modify reports a change.
            Assert.True(driver.Modify(driver.ScheduleDataTable.DefaultView[1]));
            bool asked = false;
            TestData.WhenShown<ScheduleEditForm>(form =>
            {
                TestData.Field<TextBox>(form, "txtDescription").Text = "changed";
                // Cancel with changes asks under "Changes Exist"; answering No discards the edit.
                TestData.WhenShown<Form>(box => { asked = true; TestData.Click(box, "No"); }, "Changes Exist");
                Press(form, "btnCancel");
            });

            bool modified = driver.Modify(driver.ScheduleDataTable.DefaultView[1]);

            Assert.True(asked);
            // A discarded edit makes Modify return false and leaves the row untouched.
            Assert.False(modified);
            Assert.Equal("kept", driver.ScheduleDataTable[1].Description);
        }

        [Fact]
        public void ModifyShowsTheStoredEventEditableAfterADelete()
        {
            ScheduleDataSet.ScheduleDataTable table = new ScheduleDataSet().Schedule;
            ScheduleDataSet.ScheduleRow row = table.NewScheduleRow();
            row.ProcessType = "Console";
            row.ProcessAction = "Execute";
            row.ProcessName = "av.exe";
            row.ProcessPath = @"/opt/av\";
            row.ProcessOptions = "-x";
            row.Frequency = "Daily";
            row.Wait = true;
            row.WaitHours = 1;
            table.AddScheduleRow(row);
            ScheduleEditForm form = new ScheduleEditForm { ScheduleRow = row };
            // Delete opens the dialog too; it is cancelled here to keep the row.
            TestData.WhenShown<ScheduleEditForm>(f => Press(f, "btnCancel"));
            form.Delete();
            string seen = null;
            TestData.WhenShown<ScheduleEditForm>(f =>
            {
                // Captures whether the description is editable, plus the stored name, options and
                // wait time as the dialog shows them.
                seen = TestData.Field<TextBox>(f, "txtDescription").ReadOnly + " " + TestData.Field<TextBox>(f, "txtProcessName").Text + " " + TestData.Field<TextBox>(f, "txtProcessOptions").Text
                    + " " + TestData.Field<DropDownList>(f, "cboWaitHour").Text + ":" + TestData.Field<DropDownList>(f, "cboWaitMinutes").Text;
                Press(f, "btnOK");
            });

            form.Modify();

            // A dialog opened by Modify after a Delete must be editable again, and the unset wait
            // minutes show as 0.
            Assert.Equal("False av.exe -x 1:0", seen);
            Assert.True(row.Wait);
            Assert.Equal(0, row.WaitMinutes);
            Assert.Equal("-x", row.ProcessOptions);
        }

        /// <summary>
        /// Each CanAdd call stands for one time the grid reacted to a row change.
        /// </summary>
        class CountingDriver : ScheduleDriverOver
        {
            public int Asked;
            public CountingDriver(ScheduleDataSet.ScheduleDataTable table) : base(table) { }
            public override bool CanAdd() { Asked++; return true; }
        }

        [Fact]
        public void AGridGivenItsDriverAgainAnswersARowChangeOnce()
        {
            ScheduleDataSet.ScheduleDataTable table = new ScheduleDataSet().Schedule;
            table.AddScheduleRow(table.NewScheduleRow());
            table.AddScheduleRow(table.NewScheduleRow());
            CountingDriver driver = new CountingDriver(table);
            using (Form form = new Form())
            {
                GridEditControl grid = new GridEditControl();
                form.Controls.Add(grid);
                form.Show();
                grid.Driver = driver;
                // Assigning the same driver twice must not subscribe to row changes twice.
                grid.Driver = driver;
                C1FlexGrid main = TestData.Field<C1FlexGrid>(grid, "grdMain");
                // Resets the count so that calls made during setup are not included.
                driver.Asked = 0;

                main.BindingContext[main.DataSource].Position = 1;

                Assert.Equal(1, driver.Asked);
            }
        }

        /// <summary>A driver over a table of the test's own, not read from a file.</summary>
        class ScheduleDriverOver : ScheduleDriver
        {
            public ScheduleDriverOver(ScheduleDataSet.ScheduleDataTable table)
                : base(new ScheduleAdapter("/tmp/callelio/none.xml", "/tmp/callelio/none.bak"))
            {
                _DataSource = table;
            }
        }
    }
}
