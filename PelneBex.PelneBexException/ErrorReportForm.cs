namespace PelneBex.PelneBexException {
    using System.Drawing;
    using System.Windows.Forms;


    // Shows an error report and asks whether it may be sent; it ends with OK (send) or Cancel.
    public class ErrorReportForm : Form {
        private Label lblMessage = new Label();
        private TextBox txtDetails = new TextBox();
        private Button btnSend = new Button();
        private Button btnCancel = new Button();
        private string _appName = string.Empty;
        private string _companyName = string.Empty;

        public ErrorReportForm() {
            this.lblMessage.SetBounds(12, 12, 416, 48);
            this.txtDetails.SetBounds(12, 66, 416, 160);
            this.txtDetails.Multiline = true;
            this.txtDetails.ReadOnly = true;
            this.txtDetails.ScrollBars = ScrollBars.Vertical;
            this.btnSend.SetBounds(272, 236, 75, 23);
            this.btnSend.Text = "Send";
            // A button with a DialogResult closes the modal dialog with that result; AcceptButton
            // and CancelButton map Enter and Esc to the same two buttons.
            this.btnSend.DialogResult = DialogResult.OK;
            this.btnCancel.SetBounds(353, 236, 75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnSend;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(440, 271);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.AddRange(new Control[] { this.lblMessage, this.txtDetails, this.btnSend, this.btnCancel });
        }

        public string AppName {
            get { return _appName; }
            set {
                _appName = value;
                this.Text = value + " Error Report";
                this.lblMessage.Text = value + " has met a problem. Please send this report to " + _companyName + " so that it can be fixed.";
            }
        }

        /// <summary>
        /// new hides Control.CompanyName, which is read-only and comes from the assembly; this one
        /// is settable and is reached only through an ErrorReportForm reference.
        /// </summary>
        public new string CompanyName {
            get { return _companyName; }
            // Re-running the AppName setter rebuilds the title and message, so AppName and
            // CompanyName can be set in either order.
            set { _companyName = value; this.AppName = _appName; }
        }

        public string ErrorDetails {
            get { return this.txtDetails.Text; }
            set { this.txtDetails.Text = value; }
        }

        public string UserID { get; set; }

        public Icon AppIcon {
            get { return this.Icon; }
            // A null icon is ignored and the current icon stays.
            set { if (value != null) this.Icon = value; }
        }
    }
}
