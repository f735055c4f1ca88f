// Stand-in for ComponentOne's C1.Win.C1Input.C1TextBox (not served by any registry here): a WinForms
// TextBox whose text is bound to DataSource's DataField unless TextDetached is set.
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class C1TextBox : TextBox, ISupportInitialize
    {
        private object _dataSource;
        private string _dataField = string.Empty;
        private bool _textDetached;

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; Rebind(); }
        }

        public string DataField
        {
            get { return _dataField; }
            set { _dataField = value ?? string.Empty; Rebind(); }
        }

        public bool TextDetached
        {
            get { return _textDetached; }
            set { _textDetached = value; Rebind(); }
        }

        private void Rebind()
        {
            DataBindings.Clear();
            if (!_textDetached && _dataSource != null && _dataField != string.Empty)
                DataBindings.Add("Text", _dataSource, _dataField);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
