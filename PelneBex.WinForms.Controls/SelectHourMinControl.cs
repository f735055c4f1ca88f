using System.Windows.Forms;

namespace PelneBex.WinForms.Controls
{
	/// <summary>
	/// Picks a time of day as an hour (0-23) and a minute (0-59) under a caption.
	/// </summary>
	public class SelectHourMinControl : System.Windows.Forms.UserControl
	{
		private GroupBox grpTime = new GroupBox();
		private Label lblHour = new Label();
		private Label lblMinute = new Label();
		private NumericUpDown numHour = new NumericUpDown();
		private NumericUpDown numMinute = new NumericUpDown();

		public SelectHourMinControl()
		{
			this.grpTime.Dock = DockStyle.Fill;
			this.lblHour.SetBounds(16, 28, 60, 20);
			this.lblHour.Text = "Hour:";
			this.numHour.SetBounds(80, 26, 56, 20);
			// Minimum stays at NumericUpDown's default of 0, so the range is 0 to 23.
			this.numHour.Maximum = 23;
			this.lblMinute.SetBounds(16, 60, 60, 20);
			this.lblMinute.Text = "Minute:";
			this.numMinute.SetBounds(80, 58, 56, 20);
			this.numMinute.Maximum = 59;
			this.grpTime.Controls.AddRange(new Control[] { this.lblHour, this.numHour, this.lblMinute, this.numMinute });
			this.Controls.Add(this.grpTime);
		}

		public string Caption
		{
			get { return this.grpTime.Text; }
			set { this.grpTime.Text = value; }
		}

		public int Hour
		{
			get { return (int)this.numHour.Value; }
			// NumericUpDown throws ArgumentOutOfRangeException for a value outside its range. It
			// does not clamp.
			set { this.numHour.Value = value; }
		}

		public int Minute
		{
			get { return (int)this.numMinute.Value; }
			set { this.numMinute.Value = value; }
		}
	}
}
