using System.Drawing;
using System.Windows.Forms;

namespace PelneBex.CalleLio.ConfigurationWizard {
    /// <summary>
    /// Asks for the proxy server's address and port and the user name and password it wants.
    /// </summary>
    public class ProxySettingsForm : System.Windows.Forms.Form {
        private TextBox txtAddress = new TextBox();
        private TextBox txtPort = new TextBox();
        private TextBox txtUserName = new TextBox();
        private TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };
        /// <summary>
        /// Setting DialogResult on the buttons closes the dialog with that result on click, so no
        /// click handlers are needed.
        /// </summary>
        private Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public ProxySettingsForm() {
            this.Text = "Proxy Settings";
            // Captions and boxes pair by index and the loop runs over boxes, so both arrays must
            // keep the same length and order.
            string[] captions = { "Proxy address:", "Port:", "User name:", "Password:" };
            TextBox[] boxes = { this.txtAddress, this.txtPort, this.txtUserName, this.txtPassword };
            for (int i = 0; i < boxes.Length; i++) {
                Label caption = new Label { Text = captions[i] };
                // Each label sits 3 pixels below its box so the texts line up; rows are 30 pixels
                // apart, e.g. the password box at 102 and its label at 105.
                caption.SetBounds(12, 15 + i * 30, 100, 20);
                boxes[i].SetBounds(116, 12 + i * 30, 200, 20);
                this.Controls.Add(caption);
                this.Controls.Add(boxes[i]);
            }
            this.btnOK.SetBounds(160, 135, 75, 23);
            this.btnCancel.SetBounds(241, 135, 75, 23);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(330, 170);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        public string Address {
            get { return this.txtAddress.Text; }
            set { this.txtAddress.Text = value; }
        }

        /// <summary>
        /// Returned as typed; the form does not check that it is numeric.
        /// </summary>
        public string Port {
            get { return this.txtPort.Text; }
            set { this.txtPort.Text = value; }
        }

        public string UserName {
            get { return this.txtUserName.Text; }
            set { this.txtUserName.Text = value; }
        }

        public string Password {
            get { return this.txtPassword.Text; }
            set { this.txtPassword.Text = value; }
        }
    }
}
