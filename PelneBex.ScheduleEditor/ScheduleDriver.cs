/*
 * Connects the schedule table to a generic grid editor that drives add, modify and delete through
 * a modal ScheduleEditForm. The constructor loads the table once from the adapter. Add, Modify and
 * Delete each build a new dialog on the shared frmEdit field, show it, and commit or undo the row
 * change depending on its DialogResult. The dialog is disposed before each of these returns.
 * Exceptions raised while committing are written to the event log and reported as a null or false
 * result. SetupGridDataColumns renames, reorders and hides the grid's columns.
 */
namespace PelneBex.ScheduleEditor
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    using PelneBex.WinForms.Controls.GridEdit;
    using C1.Win.C1FlexGrid;
    using PelneBex.DataLayer;
    using PelneBex.PelneBexException;

    public class ScheduleDriver : GridEditDriver
    {
        /// <summary>
        /// Kept only so the constructor can call Select on it.
        /// </summary>
        private ScheduleAdapter _ScheduleAdapter;

        public ScheduleDriver(ScheduleAdapter adapter)
        {
            _ScheduleAdapter = adapter;
            this._DetailCaptionText = "Scheduled Event";
            // Select is called here only, so the grid works on the rows loaded when the driver was
            // built.
            this._DataSource = this._ScheduleAdapter.Select().Schedule;
        }

        public ScheduleDataSet.ScheduleDataTable ScheduleDataTable
        {
            // Gives null if _DataSource holds anything other than a schedule table.
            get { return _DataSource as ScheduleDataSet.ScheduleDataTable; }
        }

        /// <summary>
        /// Shared by Add, Modify and Delete; each call replaces it with a fresh dialog.
        /// </summary>
        private ScheduleEditForm frmEdit;
        public override object Add(object dataSchedule)
        {
            // The caller must pass the schedule table itself; any other type throws
            // InvalidCastException here.
            ScheduleDataSet.ScheduleDataTable dt = (ScheduleDataSet.ScheduleDataTable)dataSchedule;

            frmEdit = new ScheduleEditForm();
            // NewScheduleRow gives a row that has the table's schema but is not yet in the table,
            // so the dialog can fill it without touching the grid.
            frmEdit.ScheduleRow = dt.NewScheduleRow();
            frmEdit.CaptionName = this._DetailCaptionText;
            frmEdit.Add();

            ScheduleDataSet.ScheduleRow dr = null;

            if (frmEdit.DialogResult == DialogResult.OK)
            {
                try
                {
                    // Adding the row can fail, for example on a constraint; the failure is logged,
                    // dr stays null and null is returned.
                    dt.AddScheduleRow(frmEdit.ScheduleRow);
                    dr = frmEdit.ScheduleRow;
                }
                catch (Exception excep)
                {
                    EventLogger.LogEvent(ErrorFormatter.FormatException(excep),
                        System.Diagnostics.EventLogEntryType.Error);
                }
                finally
                {
                    frmEdit.Dispose();
                }
                // The row is returned only when it was added to the table.
                return dr;
            }
            else
            {
                // RejectChanges runs only when the row reports Modified; in every case the
                // cancelled row is not added to the table.
                if (frmEdit.ScheduleRow.RowState == DataRowState.Modified)
                {
                    frmEdit.ScheduleRow.RejectChanges();
                }
                frmEdit.Dispose();
                return null;
            }
        }

        public override bool Modify(object itemToModify)
        {
            // itemToModify must be a DataRowView over a schedule row, as the grid's bound items
            // are.
            ScheduleDataSet.ScheduleRow dr = (ScheduleDataSet.ScheduleRow)((System.Data.DataRowView)itemToModify).Row;

            frmEdit = new ScheduleEditForm();
            frmEdit.ScheduleRow = dr;
            frmEdit.CaptionName = this._DetailCaptionText;
            // BeginEdit runs before the dialog writes into the row, so its values stay proposed
            // until EndEdit or CancelEdit.
            dr.BeginEdit();
            frmEdit.Modify();

            if (frmEdit.DialogResult == DialogResult.OK)
            {
                bool retVal = false;
                try
                {
                    // EndEdit commits the proposed values; if it throws, the error is logged and
                    // false is returned.
                    dr.EndEdit();
                    retVal = true;
                }
                catch (Exception excep)
                {
                    EventLogger.LogEvent(ErrorFormatter.FormatException(excep),
                        System.Diagnostics.EventLogEntryType.Error);
                }
                finally
                {
                    frmEdit.Dispose();
                }
                return retVal;
            }
            else
            {
                // On cancel, CancelEdit puts back the values the dialog wrote into the row, for an
                // added row as for a loaded one, and keeps the edits accepted before it.
                dr.CancelEdit();

                frmEdit.Dispose();
                return false;
            }

        }

        public override bool Delete(object dataSchedule, object itemToDelete)
        {
            ScheduleDataSet.ScheduleRow dr = (ScheduleDataSet.ScheduleRow)((System.Data.DataRowView)itemToDelete).Row;

            frmEdit = new ScheduleEditForm();
            frmEdit.ScheduleRow = dr;
            frmEdit.CaptionName = this._DetailCaptionText;
            // The edit is opened so that anything the dialog writes can be undone by CancelEdit
            // when the user cancels.
            dr.BeginEdit();
            frmEdit.Delete();

            if (frmEdit.DialogResult == DialogResult.OK)
            {
                bool retVal = false;
                try
                {
                    // The edit is closed before Delete is called on the row.
                    dr.EndEdit();
                    // Delete removes a row that was added since the last accept, and marks a
                    // loaded row as Deleted.
                    dr.Delete();
                    retVal = true;
                }
                catch (Exception excep)
                {
                    EventLogger.LogEvent(ErrorFormatter.FormatException(excep),
                        System.Diagnostics.EventLogEntryType.Error);
                }
                finally
                {
                    frmEdit.Dispose();
                }
                return retVal;
            }
            else
            {
                dr.CancelEdit();

                frmEdit.Dispose();
                return false;
            }

        }

        /// <summary>
        /// Every add, modify and delete request is allowed, whatever the row.
        /// </summary>
        public override bool CanAdd()
        {
            return true;
        }

        public override bool CanModify(object itemToModify)
        {
            return true;
        }

        public override bool CanDelete(object itemToDelete)
        {
            return true;
        }

        /// <summary>
        /// Applies no sorting, so the grid keeps the order it is given.
        /// </summary>
        public override void SortGrid(C1.Win.C1FlexGrid.C1FlexGrid grid)
        {
        }

        /// <summary>
        /// Manages the display of the data for the grid
        /// positions columns,
        /// renames columns
        /// hides columns
        /// </summary>
        public override void SetupGridDataColumns(C1.Win.C1FlexGrid.ColumnCollection cols)
        {
            // Grid columns are looked up by the table's column positions, so both must keep the
            // same order; IndexOf gives -1 for any name the table lacks.
            ScheduleDataSet.ScheduleDataTable dataTable = (ScheduleDataSet.ScheduleDataTable)_DataSource;

            Column colScheduledHour = cols[dataTable.Columns.IndexOf("ExecuteHour")];
            colScheduledHour.Caption = "Scheduled Hour";
            // The format pads to two digits, so an hour of 7 shows as 07.
            colScheduledHour.Format = "00";

            Column colScheduledMinute = cols[dataTable.Columns.IndexOf("ExecuteMinutes")];
            colScheduledMinute.Caption = "Scheduled Minute";
            colScheduledMinute.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
            colScheduledMinute.Format = "00";

            Column colName = cols[dataTable.Columns.IndexOf("ProcessName")];
            colName.Caption = "Name";

            Column colType = cols[dataTable.Columns.IndexOf("ProcessType")];
            colType.Caption = "Type";

            Column colFrequency = cols[dataTable.Columns.IndexOf("Frequency")];
            colFrequency.Caption = "Frequency";

            Column colCategory = cols[dataTable.Columns.IndexOf("ProcessCategory")];
            colCategory.Caption = "Category";

            Column colDescription = cols[dataTable.Columns.IndexOf("ProcessDescription")];
            colDescription.Caption = "Description";

            Column colAction = cols[dataTable.Columns.IndexOf("ProcessAction")];
            colAction.Caption = "Action";

            Column colNote = cols[dataTable.Columns.IndexOf("Description")];
            colNote.Caption = "Note";

            Column colPath = cols[dataTable.Columns.IndexOf("ProcessPath")];
            colPath.Caption = "Path";

            Column colOptions = cols[dataTable.Columns.IndexOf("ProcessOptions")];
            colOptions.Caption = "Options";
                                    
            // These columns are only looked up here so that they can be removed below.
            Column colID = cols[dataTable.Columns.IndexOf("ID")];
            Column colMonday = cols[dataTable.Columns.IndexOf("Monday")];
            Column colTuesday = cols[dataTable.Columns.IndexOf("Tuesday")];
            Column colWednesday = cols[dataTable.Columns.IndexOf("Wednesday")];
            Column colThursday = cols[dataTable.Columns.IndexOf("Thursday")];
            Column colFriday = cols[dataTable.Columns.IndexOf("Friday")];
            Column colSaturday = cols[dataTable.Columns.IndexOf("Saturday")];
            Column colSunday = cols[dataTable.Columns.IndexOf("Sunday")];
            Column colRemoveFromWindowsTaskScheduler = cols[dataTable.Columns.IndexOf("RemoveFromWindowsTaskScheduler")];
            Column colWait = cols[dataTable.Columns.IndexOf("Wait")];
            Column colWaitMinutes = cols[dataTable.Columns.IndexOf("WaitMinutes")];
            Column colWaitHours = cols[dataTable.Columns.IndexOf("WaitHours")];
           
            // Each Column keeps its identity while others shift, so reading .Index just before
            // each Move gives its current place. Moving to 1 through 9 in turn leaves hour,
            // minute, category, frequency, type, action, name, path and options in that order.
            cols.Move(colScheduledHour.Index, 1);
            cols.Move(colScheduledMinute.Index, 2);
            cols.Move(colCategory.Index, 3);
            cols.Move(colFrequency.Index, 4);
            cols.Move(colType.Index, 5);
            cols.Move(colAction.Index, 6);
            cols.Move(colName.Index, 7);
            cols.Move(colPath.Index, 8);
            cols.Move(colOptions.Index, 9);

            // Index is read again for each Remove, after earlier removals have shifted the
            // columns, so the columns can be removed in any order.
            cols.Remove(colID.Index);
            cols.Remove(colMonday.Index);
            cols.Remove(colTuesday.Index);
            cols.Remove(colWednesday.Index);
            cols.Remove(colThursday.Index);
            cols.Remove(colFriday.Index);
            cols.Remove(colSaturday.Index);
            cols.Remove(colSunday.Index);
            cols.Remove(colRemoveFromWindowsTaskScheduler.Index);
            cols.Remove(colWait.Index);
            cols.Remove(colWaitMinutes.Index);
            cols.Remove(colWaitHours.Index);
        }
    }

}
