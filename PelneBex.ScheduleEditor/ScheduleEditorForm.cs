using System;
using System.Drawing;
using System.Windows.Forms;
using PelneBex.Configuration;
using PelneBex.DataLayer;
using PelneBex.WinForms.Controls.GridEdit;

namespace PelneBex.ScheduleEditor
{
	/// <summary>
	/// The schedule editor's main window: the configured schedule in a GridEditControl. ScheduleDriver
	/// does not write its edits back, so Main saves them when the window ends with OK.
	/// </summary>
	public class ScheduleEditorForm : PelneBex.WinForms.Controls.BaseForms.BaseForm
	{
		private GridEditControl grdSchedule = new GridEditControl();

		[STAThread]
		static void Main()
		{
			ConfigurationData config = ConfigurationAdapter.Load();
			ScheduleAdapter adapter = new ScheduleAdapter(config.GetFullScheduleFileName(), config.GetFullScheduleBackupFileName());
			ScheduleDriver driver = new ScheduleDriver(adapter);
			using (ScheduleEditorForm form = new ScheduleEditorForm(driver))
			{
				if (form.ShowDialog() == DialogResult.OK)
					adapter.Update(driver.ScheduleDataTable);
			}
		}

		public ScheduleEditorForm(ScheduleDriver driver)
		{
			this.Text = driver.FormText;
			this.ClientSize = new Size(760, 420);
			this.btnHelp.Visible = false;
			this.grdSchedule.SetBounds(8, 8, 744, 370);
			this.grdSchedule.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.Controls.Add(this.grdSchedule);
			this.grdSchedule.Driver = driver;
		}
	}
}
