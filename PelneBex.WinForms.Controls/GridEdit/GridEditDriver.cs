/*
 * Abstract driver that GridEditControl relies on for all of its data work. It supplies the data
 * source and sets up the grid's columns and sort. It also performs Add, Modify and Delete and
 * answers whether each action is allowed. Only FormText and the DataSource getter have bodies
 * here.
 */
using System.Data;
using C1.Win.C1FlexGrid;

namespace PelneBex.WinForms.Controls.GridEdit
{
    public abstract class GridEditDriver
    {
        /// <summary>
        /// Has no public setter, so derived drivers must fill it before the driver is assigned to a
        /// control, which reads it once.
        /// </summary>
        protected object _DataSource;
        protected string _DetailCaptionText = string.Empty;
        protected DataRow _newRow;

        ////////////////////////////////////////////////////////////////////////////
        public GridEditDriver()
        {
        }

        #region FormText Property
        ////////////////////////////////////////////////////////////////////////////
        public string FormText
        {
            get
            {
                // For example, "Customer" gives "Customer Maintenance"; the empty default gives "
                // Maintenance".
                return _DetailCaptionText + " Maintenance";
            }
        }
        #endregion

        #region IsValid Method
        ////////////////////////////////////////////////////////////////////////////
        public abstract object Add(object dataSource);
        /// <summary>
        /// The control refreshes and raises ItemModified only when this returns true.
        /// </summary>
        public abstract bool Modify(object itemToModify);
        public abstract bool Delete(object dataSource,
                                    object itemToDelete);
        public abstract bool CanAdd();
        public abstract bool CanModify(object itemToModify);
        public abstract bool CanDelete(object itemToDelete);
        #endregion

        #region SetupGridDataColumns Method
        ////////////////////////////////////////////////////////////////////////////
        public abstract void SetupGridDataColumns(ColumnCollection cols);
        #endregion

        #region SortGrid Method
        ////////////////////////////////////////////////////////////////////////////
        public abstract void SortGrid(C1.Win.C1FlexGrid.C1FlexGrid grid);

        #endregion

        #region DataSource Property
        ////////////////////////////////////////////////////////////////////////////
        public object DataSource
        {
            get
            {
                return _DataSource;
            }
        }
        #endregion
    }
}
