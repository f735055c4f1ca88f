/*
 * Maintenance control showing a C1FlexGrid with Add, Modify and Delete buttons, where every data
 * decision belongs to a GridEditDriver. Assigning Driver binds the grid to the driver's
 * DataSource, lets the driver build the columns and the sort, and hooks row-change and
 * double-click handling. Each button passes either the grid's data source or the current row from
 * the BindingContext to the matching driver method. When that method reports success, the grid
 * refreshes, the button states are recomputed and ItemAdded, ItemModified or ItemDeleted is
 * raised. The button logic, and ReadOnly set to false, read Driver, so a driver must be assigned
 * first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace PelneBex.WinForms.Controls.GridEdit
{
	/// <summary>
	/// The visual component for maintenance ui classes
	/// </summary>
	public class GridEditControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnModify;
		private System.Windows.Forms.Button btnDelete;
		/// <summary>
		/// Null until Driver is assigned; Add, Modify, Delete and ConfigureButtons dereference it.
		/// </summary>
		private GridEditDriver _Driver;
		private C1.Win.C1FlexGrid.C1FlexGrid grdMain;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// When true, all three buttons stay disabled whatever the driver allows.
		/// </summary>
		private bool _ReadOnly = false;

        #region Custom Event Definitions
        ////////////////////////////////////////////////////////////////////////////
        [Description("Occurs when an item is added.")]
		public event EventHandler ItemAdded;
        ////////////////////////////////////////////////////////////////////////////
        [Description("Occurs when an item is modified.")]
        public event EventHandler ItemModified;
        ////////////////////////////////////////////////////////////////////////////
        [Description("Occurs when an item is deleted.")]
        public event EventHandler ItemDeleted;
        #endregion

        public GridEditControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
				}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnModify = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.grdMain = new C1.Win.C1FlexGrid.C1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			this.SuspendLayout();
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAdd.Location = new System.Drawing.Point(18, 151);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnModify
			// 
			this.btnModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnModify.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnModify.Location = new System.Drawing.Point(110, 151);
			this.btnModify.Name = "btnModify";
			this.btnModify.TabIndex = 2;
			this.btnModify.Text = "Modify";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDelete.Location = new System.Drawing.Point(202, 151);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// grdMain
			// 
			this.grdMain.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.grdMain.AllowEditing = false;
			this.grdMain.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
			this.grdMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grdMain.BackColor = System.Drawing.Color.White;
			this.grdMain.ColumnInfo = "0,0,0,0,0,95,Columns:";
			this.grdMain.ExtendLastCol = true;
			this.grdMain.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.grdMain.ForeColor = System.Drawing.SystemColors.WindowText;
			this.grdMain.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			this.grdMain.Location = new System.Drawing.Point(0, 2);
			this.grdMain.Name = "grdMain";
			this.grdMain.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
			this.grdMain.Size = new System.Drawing.Size(294, 142);
			this.grdMain.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("Normal{Font:Verdana, 9pt;BackColor:White;ForeColor:Black;Border:Flat,1,Gray,Both;}\t" +
				"Alternate{BackColor:224, 224, 224;}\tFixed{Font:Verdana, 9pt, style=Bold;BackCol" +
				"or:55, 111, 194;ForeColor:White;WordWrap:True;Border:Flat,1,ControlDark,Both;}\tHi" +
				"ghlight{BackColor:Navy;ForeColor:White;}\tFocus{BackColor:Navy;ForeColor:White;}\t" +
				"Search{BackColor:Highlight;ForeColor:HighlightText;}\tFrozen{BackColor:Beige;}\tEm" +
				"ptyArea{BackColor:AppWorkspace;Border:Flat,1,ControlDarkDark,Both;}\tGrandTotal{B" +
				"ackColor:Black;ForeColor:White;}\tSubtotal0{BackColor:ControlDarkDark;ForeColor:W" +
				"hite;}\tSubtotal1{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal2{BackColor" +
				":ControlDarkDark;ForeColor:White;}\tSubtotal3{BackColor:ControlDarkDark;ForeColor" +
				":White;}\tSubtotal4{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal5{BackCo" +
				"lor:ControlDarkDark;ForeColor:White;}\t");
			this.grdMain.TabIndex = 0;
			// 
			// GridEditControl
			// 
			this.Controls.Add(this.grdMain);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnModify);
			this.Controls.Add(this.btnAdd);
			this.Name = "GridEditControl";
			this.Size = new System.Drawing.Size(294, 180);
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        #region Driver Property
        ////////////////////////////////////////////////////////////////////////////
        [
			Category("Run-Time Properties"),
			Description("Gets or Sets the PelneBex.WinForms.Controls.GridEdit.GridEditDriver that provides functionality for this control."),
			DefaultValue(null),
			Browsable(false),
		]
		public GridEditDriver Driver
		{
			get
			{
				return _Driver;
			}
			set
			{
				// Assigning null only unhooks the handlers; the grid keeps its previous DataSource
				// and columns.
				_Driver = value;
				// Unhooked first, so a driver set again does not add the handlers twice.
				grdMain.RowColChange -= new System.EventHandler(this.grdMain_RowColChange);
				grdMain.DoubleClick -= new System.EventHandler(this.grdMain_DoubleClick);
				if(_Driver!=null)
                {
                    // set datasource
                    grdMain.DataSource = _Driver.DataSource;

					
					// Runs after the data source is bound, so the column collection the driver
					// configures already reflects the bound data.
					_Driver.SetupGridDataColumns(grdMain.Cols);
				 	// Row 0 is the header row, whose Fixed style wraps words, so its height is
				 	// fitted to the captions.
				 	grdMain.AutoSizeRow(0);
				  // Called after binding, so Rows.Count and the current row reflect the new data.
				  ConfigureButtons();

				  grdMain.RowColChange += new System.EventHandler(this.grdMain_RowColChange);


				  // RowColChange is already hooked at this point, so any row change made while
				  // sorting also updates the buttons.
				  _Driver.SortGrid(grdMain);

				  //support double-click edit
				  grdMain.DoubleClick += new System.EventHandler(this.grdMain_DoubleClick);
					// force the grid to redraw
				  grdMain.Refresh();
				}
			}
		}
        #endregion

        #region Add Method
        ////////////////////////////////////////////////////////////////////////////
        ///<summary>
        ///The control holds the main responsibility to manage events based on
        ///available actions.
        ///</summary>
        protected void Add()
		{
			// The driver receives the whole data source and returns the new row, or null when
			// nothing was added; a non-null result must be a DataRow because of the cast below.
			object newRow = Driver.Add(grdMain.DataSource);
            if (newRow != null)
			{
				DataRow row = (DataRow)newRow;

				// We need to move the row from the CurrencyManager's list view
				// to where we added it (if it is indeed different)
				CurrencyManager cm = (CurrencyManager)grdMain.BindingContext[grdMain.DataSource];
				// Default position when the list is not sorted: the last item, where a new row is
				// appended.
				int pos = cm.Count-1;
				System.ComponentModel.IBindingList ibl = (System.ComponentModel.IBindingList)cm.List;
				if(ibl != null)
				{
					// For a sorted list, Find returns the first item whose sort value equals the
					// new row's. For a DataView, the scan then walks forward to the exact row.
					// Example: sorted by Name as Ann, Bob, Bob, with the new row being the second
					// Bob: Find gives 1, index 1 is the other Bob, and index 2 matches.
					if (ibl.IsSorted)
					{
						// Move according to sorted feature
						pos = ibl.Find(ibl.SortProperty, row[ibl.SortProperty.Name]);	
						
						// If we didn't find the proper position, just try
						// right up until we find our row
						if(pos > -1 && ibl is DataView)
							for(; pos < ibl.Count; pos++)
								if(((DataRowView)ibl[pos]).Row == row)
									break;
					}
				}

				// Set the new position
				cm.Position = pos;

				// Refresh our grid display
				grdMain.Refresh();

				// A row now exists, so Modify and Delete may become available.
				ConfigureButtons();
				
				// Let others know we did it
				OnItemAdded(EventArgs.Empty);
			}
		}
        #endregion

        #region OnItemAdded Event Trigger
        ////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Raises the <see cref="ItemAdded"/> Event.
        /// </summary>
        /// <param name="e"></param>
        [Description("Raises the PelneBex.Winforms.Controls.GridEdit.GridEditControl.ItemAdded Event.")]
        protected virtual void OnItemAdded(EventArgs e)
		{
			// Raised only when at least one handler is attached.
			if(ItemAdded!=null)
				ItemAdded(this,e);
		}
        #endregion

        #region Modify Method
        ////////////////////////////////////////////////////////////////////////////
        protected void Modify()
		{
			// Current is the item under the grid's cursor; the driver returns true when it changed
			// something.
			if(Driver.Modify(grdMain.BindingContext[grdMain.DataSource, grdMain.DataMember].Current))
			{
				grdMain.Refresh();
				ConfigureButtons();
				
				// Let others know we did it
				OnItemModified(EventArgs.Empty);
			}
		}
        #endregion

        #region OnItemModified Event Trigger
        ////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Raises the <see cref="ItemModified"/> Event.
        /// </summary>
        /// <param name="e"></param>
        [Description("Raises the PelneBex.Winforms.Controls.GridEdit.GridEditControl.ItemModified Event.")]
        protected virtual void OnItemModified(EventArgs e)
		{
			if(ItemModified!=null)
				ItemModified(this,e);
		}
        #endregion

        #region Delete Method
        ////////////////////////////////////////////////////////////////////////////
        protected void Delete()
		{
			// The driver gets both the source, so it can remove the row, and the current item to
			// delete.
			if(Driver.Delete(grdMain.DataSource, grdMain.BindingContext[grdMain.DataSource, grdMain.DataMember].Current))
			{
				grdMain.Refresh();

				ConfigureButtons();
				
				// Let others know we did it
				OnItemDeleted(EventArgs.Empty);
			}
		}
        #endregion

        #region OnItemDeleted Event Trigger
        ////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Raises the <see cref="ItemDeleted"/> Event.
        /// </summary>
        /// <param name="e"></param>
        [Description("Raises the PelneBex.Winforms.Controls.GridEdit.GridEditControl.ItemDeleted Event.")]
        protected virtual void OnItemDeleted(EventArgs e)
		{
			if(ItemDeleted!=null)
				ItemDeleted(this,e);
		}
        #endregion

        #region ConfigureButtons Method
        ////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Determines the current environment and configure the button states visibility
        /// appropriately.
        /// </summary>
        protected void ConfigureButtons()
		{
            if (_ReadOnly)
            {
                btnAdd.Enabled = false;
                btnModify.Enabled = false;
                btnDelete.Enabled = false;
            }
            else
            {
                btnAdd.Enabled = Driver.CanAdd();
                // Row 0 is the header, so more than one row means at least one data row exists for
                // Modify and Delete to act on.
                if (grdMain.Rows.Count > 1)
                {
                    // Each button is asked separately about the same current item, so the driver
                    // can allow one without the other.
                    btnModify.Enabled = Driver.CanModify(grdMain.BindingContext[grdMain.DataSource, grdMain.DataMember].Current);
                    btnDelete.Enabled = Driver.CanDelete(grdMain.BindingContext[grdMain.DataSource, grdMain.DataMember].Current);
                }
                else
                {
                    btnModify.Enabled = false;
                    btnDelete.Enabled = false;
                }
            }
        }
        #endregion

        #region ReadOnly Property
        ////////////////////////////////////////////////////////////////////////////
        ///<summary>
        ///used to set the control to readonly mode
        /// This allows a user to browse the records, but not perform any data entry.
        ///</summary>
        [
		Category("Behavior"),
		Description("Gets or sets a value indicating whether the PelneBex.WinForms.Controls.GridEdit.GridEditControl is read-only."),
		DefaultValue(false)
		]
		public virtual bool ReadOnly
		{
			get
			{
				return _ReadOnly;
			}
			set
			{
				_ReadOnly = value;
				// Disabling the grid, together with the disabled buttons, blocks double-click
				// editing as well.
				grdMain.Enabled = !_ReadOnly;
				ConfigureButtons();
			}
		}
        #endregion

        #region Event Handlers
        private void btnModify_Click(object sender, System.EventArgs e)
		{
			Modify();
		}

        ////////////////////////////////////////////////////////////////////////////
        private void btnAdd_Click(object sender, System.EventArgs e)
		{
			Add();
		}

        ////////////////////////////////////////////////////////////////////////////
        private void btnDelete_Click(object sender, System.EventArgs e)
		{
			Delete();
		}

        ////////////////////////////////////////////////////////////////////////////
        private void grdMain_DoubleClick(object sender, System.EventArgs e)
		{
			// If they didn't double-click a cell, don't do anything.
			if(this.Driver!=null && btnModify.Enabled)
			{
				// MousePosition is in screen coordinates and must be converted to the grid's own
				// coordinates before hit-testing.
				System.Drawing.Point loc = grdMain.PointToClient(Control.MousePosition);
				C1.Win.C1FlexGrid.HitTestInfo hti = grdMain.HitTest(loc.X, loc.Y);

				// Only a hit of type Cell opens Modify, so double-clicks on other parts of the
				// grid do nothing.
				if(hti.Type == C1.Win.C1FlexGrid.HitTestTypeEnum.Cell)
					Modify();
			}
		}

        ////////////////////////////////////////////////////////////////////////////
        private void grdMain_RowColChange(object sender, EventArgs e)
        {
            //update buttons with new enabled status
            ConfigureButtons();
        }
        #endregion
    }
}
