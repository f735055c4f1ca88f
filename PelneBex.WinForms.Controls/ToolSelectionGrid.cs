using System;
using System.Windows.Forms;
using PelneBex.Configuration;

namespace PelneBex.WinForms.Controls
{
	/// <summary>
	/// Lists a ToolCollection with each tool's name, whether it is installed, and a check that sets
	/// its IsSelected. With SingleSelect, checking a tool clears the others.
	/// </summary>
	public class ToolSelectionGrid : System.Windows.Forms.UserControl
	{
		private DataGridView grdTools = new DataGridView();
		private ToolCollection _dataSource;

		public ToolSelectionGrid()
		{
			this.grdTools.Dock = DockStyle.Fill;
			this.grdTools.AllowUserToAddRows = false;
			this.grdTools.AllowUserToDeleteRows = false;
			this.grdTools.RowHeadersVisible = false;
			this.grdTools.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.grdTools.ReadOnly = true;
			this.grdTools.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Select", FillWeight = 20 });
			this.grdTools.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Tool", FillWeight = 60 });
			this.grdTools.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Installed", FillWeight = 20 });
			this.grdTools.CellClick += new DataGridViewCellEventHandler(grdTools_CellClick);
			this.Controls.Add(this.grdTools);
		}

		public bool SingleSelect { get; set; }

		public ToolCollection DataSource
		{
			get { return _dataSource; }
			set
			{
				if (_dataSource != null)
					_dataSource.IsSelectedChanged -= new EventHandler(Tools_IsSelectedChanged);
				_dataSource = value;
				this.grdTools.Rows.Clear();
				if (_dataSource != null)
				{
					_dataSource.IsSelectedChanged += new EventHandler(Tools_IsSelectedChanged);
					foreach (Tool tool in _dataSource)
						this.grdTools.Rows.Add(tool.IsSelected, tool.ToolName, tool.IsInstalled ? "Yes" : "No");
				}
			}
		}

		/// <summary>A click on a tool's check turns its selection over.</summary>
		private void grdTools_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex != 0 || e.RowIndex < 0)
				return;
			bool selected = !_dataSource[e.RowIndex].IsSelected;
			if (selected && this.SingleSelect)
			{
				for (int i = 0; i < _dataSource.Count; i++)
					if (i != e.RowIndex)
						_dataSource[i].IsSelected = false;
			}
			_dataSource[e.RowIndex].IsSelected = selected;
		}

		/// <summary>Shows selections made in code as well as those made in the grid.</summary>
		private void Tools_IsSelectedChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < _dataSource.Count; i++)
				this.grdTools.Rows[i].Cells[0].Value = _dataSource[i].IsSelected;
		}
	}
}
