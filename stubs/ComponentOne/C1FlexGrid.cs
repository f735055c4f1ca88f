// Stand-in for ComponentOne's C1.Win.C1FlexGrid grid (not served by any registry here): the members
// this product calls, handing on to WinForms' DataGridView. Grid columns follow the bound list's
// columns in order (no fixed column); Rows.Count counts the one fixed header row; the current row is the binding
// manager's position.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum AllowDraggingEnum { None, Columns, Rows, Both }
    public enum AllowResizingEnum { None, Columns, Rows, Both }
    public enum KeyActionEnum { None, MoveDown, MoveAcross }
    public enum SelectionModeEnum { Default, Cell, CellRange, Row, RowRange, Column, ColumnRange, ListBox }
    public enum TextAlignEnum { LeftCenter, CenterCenter, RightCenter }
    public enum HitTestTypeEnum { None, Cell, ColumnHeader }

    /// <summary>Cell styles given as text; kept, not drawn.</summary>
    public class CellStyleCollection
    {
        public CellStyleCollection(string styles)
        {
            Text = styles;
        }

        public string Text { get; }
    }

    public class HitTestInfo
    {
        internal HitTestInfo(HitTestTypeEnum type)
        {
            Type = type;
        }

        public HitTestTypeEnum Type { get; }
    }

    /// <summary>One column of the bound list, with the caption and format the caller gave it.</summary>
    public class Column
    {
        private readonly ColumnCollection _owner;
        private readonly bool _isCheck;
        private string _caption;
        private string _format = string.Empty;
        private TextAlignEnum _textAlign;

        internal Column(ColumnCollection owner, PropertyDescriptor property)
        {
            _owner = owner;
            Name = property.Name;
            _caption = property.Name;
            _isCheck = property.PropertyType == typeof(bool);
        }

        internal string Name { get; }

        public int Index
        {
            get { return _owner.IndexOf(this); }
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; _owner.Apply(); }
        }

        public string Format
        {
            get { return _format; }
            set { _format = value; _owner.Apply(); }
        }

        public TextAlignEnum TextAlign
        {
            get { return _textAlign; }
            set { _textAlign = value; _owner.Apply(); }
        }

        internal DataGridViewColumn CreateGridColumn()
        {
            DataGridViewColumn gridColumn = _isCheck ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
            gridColumn.Name = Name;
            gridColumn.DataPropertyName = Name;
            gridColumn.HeaderText = _caption;
            gridColumn.DefaultCellStyle.Format = _format;
            gridColumn.DefaultCellStyle.Alignment = _textAlign == TextAlignEnum.LeftCenter ? DataGridViewContentAlignment.MiddleLeft
                : _textAlign == TextAlignEnum.CenterCenter ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleRight;
            return gridColumn;
        }
    }

    /// <summary>
    /// The grid's columns in display order, one for each property of the bound list's items at
    /// first; the grid's own columns are made from them after every change.
    /// </summary>
    public class ColumnCollection
    {
        private readonly DataGridView _grid;
        private readonly List<Column> _columns = new List<Column>();

        internal ColumnCollection(DataGridView grid)
        {
            _grid = grid;
        }

        internal void Reset()
        {
            _columns.Clear();
            if (_grid.DataSource != null)
            {
                foreach (PropertyDescriptor property in _grid.BindingContext[_grid.DataSource, _grid.DataMember].GetItemProperties())
                    _columns.Add(new Column(this, property));
            }
            Apply();
        }

        internal void Apply()
        {
            _grid.Columns.Clear();
            foreach (Column column in _columns)
                _grid.Columns.Add(column.CreateGridColumn());
        }

        internal int IndexOf(Column column)
        {
            return _columns.IndexOf(column);
        }

        public int Count
        {
            get { return _columns.Count; }
        }

        public Column this[int index]
        {
            get { return _columns[index]; }
        }

        public Column this[string name]
        {
            get { return _columns.Find(column => column.Name == name); }
        }

        public void Move(int indexOld, int indexNew)
        {
            Column column = _columns[indexOld];
            _columns.RemoveAt(indexOld);
            _columns.Insert(indexNew, column);
            Apply();
        }

        public void Remove(int index)
        {
            _columns.RemoveAt(index);
            Apply();
        }
    }

    public class RowCollection
    {
        private readonly DataGridView _grid;

        internal RowCollection(DataGridView grid)
        {
            _grid = grid;
        }

        /// <summary>The data rows and the one fixed header row.</summary>
        public int Count
        {
            get { return _grid.Rows.Count + 1; }
        }
    }

    public class C1FlexGrid : DataGridView
    {
        private readonly ColumnCollection _cols;

        public C1FlexGrid()
        {
            _cols = new ColumnCollection(this);
            BindingContext = new BindingContext();
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            MultiSelect = false;
            base.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            CurrentCellChanged += (sender, e) => RowColChange?.Invoke(this, EventArgs.Empty);
            AutoGenerateColumns = false;
        }

        public event EventHandler RowColChange;

        public ColumnCollection Cols
        {
            get { return _cols; }
        }

        public new RowCollection Rows
        {
            get { return new RowCollection(this); }
        }

        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                base.DataSource = value;
                _cols.Reset();
            }
        }

        public AllowDraggingEnum AllowDragging { get; set; }

        public AllowResizingEnum AllowResizing
        {
            get { return AllowUserToResizeColumns ? AllowResizingEnum.Columns : AllowResizingEnum.None; }
            set { AllowUserToResizeColumns = AllowUserToResizeRows = value != AllowResizingEnum.None; }
        }

        public bool AllowEditing
        {
            get { return !ReadOnly; }
            set { ReadOnly = !value; }
        }

        /// <summary>
        /// Stored only in this stub. FlexGrid builds its column layout from this text.
        /// </summary>
        public string ColumnInfo { get; set; }

        /// <summary>
        /// Stored only in this stub. FlexGrid stretches the last column to the grid's width.
        /// </summary>
        public bool ExtendLastCol { get; set; }

        public KeyActionEnum KeyActionTab { get; set; }

        /// <summary>
        /// Stored only in this stub, which always selects one full row. FlexGrid's ListBox mode
        /// lets several rows be selected.
        /// </summary>
        public new SelectionModeEnum SelectionMode { get; set; }

        public CellStyleCollection Styles { get; set; }

        /// <summary>Row 0 is the fixed header row; data rows follow it.</summary>
        public void AutoSizeRow(int row)
        {
            if (row == 0)
                AutoResizeColumnHeadersHeight();
            else
                AutoResizeRow(row - 1);
        }

        public new C1.Win.C1FlexGrid.HitTestInfo HitTest(int x, int y)
        {
            switch (base.HitTest(x, y).Type)
            {
                case DataGridViewHitTestType.Cell:
                    return new C1.Win.C1FlexGrid.HitTestInfo(HitTestTypeEnum.Cell);
                case DataGridViewHitTestType.ColumnHeader:
                    return new C1.Win.C1FlexGrid.HitTestInfo(HitTestTypeEnum.ColumnHeader);
                default:
                    return new C1.Win.C1FlexGrid.HitTestInfo(HitTestTypeEnum.None);
            }
        }
    }
}
