using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using PelneBex.Configuration;

namespace PelneBex.CalleLio.ConfigurationWizard {
    /// <summary>
    /// Shows the product, its version and company, the registered user and the install folder.
    /// </summary>
    public class AboutBox : System.Windows.Forms.Form {
        private Label lblAbout = new Label();
        private Button btnOK = new Button();

        /// <summary>
        /// Reads UserName and the install path once, here, so the text does not follow later
        /// changes to configurationData. configurationData must not be null.
        /// </summary>
        public AboutBox(ConfigurationData configurationData) {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Indexing [0] requires the assembly to carry AssemblyProduct and AssemblyCompany
            // attributes. Without them this throws IndexOutOfRangeException.
            string product = ((AssemblyProductAttribute)assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            string company = ((AssemblyCompanyAttribute)assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)[0]).Company;
            this.Text = "About " + product;
            this.lblAbout.SetBounds(12, 12, 376, 110);
            this.lblAbout.Text = product + " version " + assembly.GetName().Version + "\n" + company + "\n\n"
                + "Registered to: " + configurationData.UserName + "\n"
                + "Installed in: " + configurationData.GetFullInstallPath();
            this.btnOK.SetBounds(313, 130, 75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.AcceptButton = this.btnOK;
            // Enter and Esc both close the box through the one OK button.
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(400, 165);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.AddRange(new Control[] { this.lblAbout, this.btnOK });
        }
    }
}
