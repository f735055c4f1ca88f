/*
 * Base dialog that supplies OK, Cancel and Help buttons anchored to the bottom-right corner, with
 * OK as the accept button and Cancel as the cancel button. Clicking OK runs the virtual
 * btnOK_ClickEventHandler. Any close whose DialogResult is not OK runs the virtual
 * btnCancel_ClickEventHandler from the Closing handler. Derived forms override these two hooks
 * instead of rewiring the button events.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using PelneBex.PelneBexException;

namespace PelneBex.WinForms.Controls.BaseForms
{
    /// <summary>
    /// Summary description for BaseForm.
    /// </summary>
    public class BaseForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Protected so derived forms can move the buttons; DataEntryForm shifts all three up to y
        /// 284.
        /// </summary>
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.Button btnHelp;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public BaseForm()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent never assigns components, so here it stays null and the check
            // skips it.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(248, 302);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(330, 302);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.Location = new System.Drawing.Point(412, 302);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "&Help";
            // 
            // BaseForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(492, 329);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "BaseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.BaseForm_Closing);
        }
        
        /// <summary>
        /// Delegates to the virtual hook so an override changes the OK behaviour without touching
        /// the event wiring.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.btnOK_ClickEventHandler();
        }
        
        protected virtual void btnOK_ClickEventHandler()
        {
             // On a dialog shown with ShowDialog, a result other than None closes it; overrides
             // can set None to keep it open.
             this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The button's DialogResult is Cancel, so a click closes a modal dialog and the cancel
        /// logic then runs from the Closing handler.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
        }
        
        /// <summary>
        /// Reached from the Closing handler on every close not made with OK: the Cancel button, the
        /// Escape key through CancelButton, or the window's close box.
        /// </summary>
        protected virtual void btnCancel_ClickEventHandler()
        {
             this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// This method is called when the BaseForm is being closed.
        /// </summary>
        /// <param name="sender">The reference object for this method</param>
        /// <param name="e">CancelEventArgs</param>
        private void BaseForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Determine if OK was used to exit.
            if(this.DialogResult != DialogResult.OK)
            {
                // it wasn't so do all the work for cleaning out of the BaseForm.
                btnCancel_ClickEventHandler();
            }
        
        }
    }
}
