// Stand-in for the Magic library's Crownwood.Magic.Controls.WizardControl and WizardPage (not served
// by any registry here): pages shown one at a time under a header with the wizard's Title and the
// page's SubTitle, and a footer panel with Back, Next, Finish, Cancel, Help and About buttons. The
// wizard opens on its first page.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.Magic.Controls
{
    public class WizardPage : Panel
    {
        private string _subTitle = string.Empty;

        internal event EventHandler SubTitleChanged;

        public string Title { get; set; }

        public string CaptionTitle { get; set; }

        public bool FullPage { get; set; }

        public bool Selected { get; set; }

        public string SubTitle
        {
            get { return _subTitle; }
            set
            {
                _subTitle = value;
                SubTitleChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class WizardPageCollection : Collection<WizardPage>
    {
        private readonly WizardControl _owner;

        internal WizardPageCollection(WizardControl owner)
        {
            _owner = owner;
        }

        public void AddRange(WizardPage[] pages)
        {
            foreach (WizardPage page in pages)
                Add(page);
        }

        protected override void InsertItem(int index, WizardPage item)
        {
            base.InsertItem(index, item);
            _owner.PageAdded(item);
        }
    }

    public class WizardControl : UserControl
    {
        public enum Status { Default, Enabled, Disabled }

        public enum WizardButton { None, Back, Next, Finish, Cancel, Help, About }

        private readonly Panel _pageArea = new Panel { Dock = DockStyle.Fill };
        private readonly Panel _header = new Panel { Dock = DockStyle.Top, Height = 80, BackColor = Color.White };
        private readonly Label _title = new Label { Location = new Point(12, 8), AutoSize = true };
        private readonly Label _subTitle = new Label { Location = new Point(24, 34), Size = new Size(580, 42) };
        private readonly Panel _footer = new Panel { Dock = DockStyle.Bottom, Height = 48 };
        private readonly Button _back = new Button { Text = "< &Back" };
        private readonly Button _next = new Button { Text = "&Next >" };
        private readonly Button _finish = new Button { Text = "&Finish" };
        private readonly Button _cancel = new Button { Text = "Cancel" };
        private readonly Button _help = new Button { Text = "&Help" };
        private readonly Button _about = new Button { Text = "&About" };
        private Status _enableBack, _enableNext, _enableFinish;
        private int _selectedIndex = -1;

        public event CancelEventHandler BackClick;
        public event CancelEventHandler NextClick;
        public event EventHandler FinishClick;
        public event EventHandler CancelClick;
        public event EventHandler HelpClick;
        public event EventHandler AboutClick;
        public event EventHandler SelectionChanged;

        public WizardControl()
        {
            WizardPages = new WizardPageCollection(this);
            _header.Controls.Add(_title);
            _header.Controls.Add(_subTitle);
            Button[] buttons = { _about, _help, _back, _next, _finish, _cancel };
            int[] lefts = { 8, 92, 300, 382, 464, 546 };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].SetBounds(lefts[i], 12, 78, 24);
                _footer.Controls.Add(buttons[i]);
            }
            _back.Click += (sender, e) => OnButtonBack(sender, e);
            _next.Click += (sender, e) => OnButtonNext(sender, e);
            _finish.Click += (sender, e) => Raise(WizardButton.Finish, FinishClick);
            _cancel.Click += (sender, e) => Raise(WizardButton.Cancel, CancelClick);
            _help.Click += (sender, e) => Raise(WizardButton.Help, HelpClick);
            _about.Click += (sender, e) => Raise(WizardButton.About, AboutClick);
            Controls.Add(_pageArea);
            Controls.Add(_header);
            Controls.Add(_footer);
        }

        public WizardPageCollection WizardPages { get; }

        public Panel FooterPanel
        {
            get { return _footer; }
        }

        public WizardButton LastButtonClicked { get; private set; }

        public string Title
        {
            get { return _title.Text; }
            set { _title.Text = value; }
        }

        public Font TitleFont
        {
            get { return _title.Font; }
            set { _title.Font = value; }
        }

        public Font SubTitleFont
        {
            get { return _subTitle.Font; }
            set { _subTitle.Font = value; }
        }

        public Color SubTitleColor
        {
            get { return _subTitle.ForeColor; }
            set { _subTitle.ForeColor = value; }
        }

        public Image Picture { get; set; }

        public Status EnableBackButton
        {
            get { return _enableBack; }
            set { _enableBack = value; _back.Enabled = value != Status.Disabled; }
        }

        public Status EnableNextButton
        {
            get { return _enableNext; }
            set { _enableNext = value; _next.Enabled = value != Status.Disabled; }
        }

        public Status EnableFinishButton
        {
            get { return _enableFinish; }
            set { _enableFinish = value; _finish.Enabled = value != Status.Disabled; }
        }

        /// <summary>Shows the page at the index; an index with no page is ignored.</summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value < 0 || value >= WizardPages.Count || value == _selectedIndex)
                    return;
                _selectedIndex = value;
                for (int i = 0; i < WizardPages.Count; i++)
                {
                    WizardPages[i].Selected = i == value;
                    WizardPages[i].Visible = i == value;
                }
                _subTitle.Text = WizardPages[value].SubTitle;
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void PageAdded(WizardPage page)
        {
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            page.SubTitleChanged += (sender, e) =>
            {
                if (WizardPages.IndexOf(page) == _selectedIndex)
                    _subTitle.Text = page.SubTitle;
            };
            _pageArea.Controls.Add(page);
            if (_selectedIndex < 0)
                SelectedIndex = 0;
        }

        public void OnButtonNext(object sender, EventArgs e)
        {
            Move(WizardButton.Next, NextClick, 1);
        }

        public void OnButtonBack(object sender, EventArgs e)
        {
            Move(WizardButton.Back, BackClick, -1);
        }

        private void Move(WizardButton button, CancelEventHandler handler, int step)
        {
            LastButtonClicked = button;
            CancelEventArgs args = new CancelEventArgs();
            handler?.Invoke(this, args);
            if (!args.Cancel)
                SelectedIndex = _selectedIndex + step;
        }

        private void Raise(WizardButton button, EventHandler handler)
        {
            LastButtonClicked = button;
            handler?.Invoke(this, EventArgs.Empty);
        }
    }
}
