/*
 * A modal login form: the constructor fills both boxes from Form1's static login fields, and only
 * the OK button's Click handler writes them back, so Cancel or closing the window keeps the
 * earlier values.
 */
using System;
using System.Windows.Forms;
using StringTable = Resources.StringTable;

namespace VersionViewer
{
	/// <summary>
	/// Edits the database login in Form1.strDBUserID and Form1.strDBPassword. OK stores both,
	/// Cancel leaves them; the next database read uses them.
	/// </summary>
	public class DBSettingsDialog : Form
	{
		private System.Windows.Forms.Label lblUserID;
		private System.Windows.Forms.TextBox txtUserID;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public DBSettingsDialog()
		{
			InitializeComponent();
			this.txtUserID.Text = Form1.strDBUserID;
			this.txtPassword.Text = Form1.strDBPassword;
		}

		private void InitializeComponent()
		{
			this.lblUserID = new System.Windows.Forms.Label();
			this.txtUserID = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblUserID
			// 
			this.lblUserID.Location = new System.Drawing.Point(8, 12);
			this.lblUserID.Name = StringTable.GetString8();
			this.lblUserID.Size = new System.Drawing.Size(80, 16);
			this.lblUserID.TabIndex = 0;
			this.lblUserID.Text = StringTable.GetString9();
			// 
			// txtUserID
			// 
			this.txtUserID.Location = new System.Drawing.Point(92, 8);
			this.txtUserID.Name = StringTable.GetString10();
			this.txtUserID.Size = new System.Drawing.Size(176, 23);
			this.txtUserID.TabIndex = 1;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(8, 44);
			this.lblPassword.Name = StringTable.GetString12();
			this.lblPassword.Size = new System.Drawing.Size(80, 16);
			this.lblPassword.TabIndex = 2;
			this.lblPassword.Text = StringTable.GetString14();
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(92, 40);
			this.txtPassword.Name = StringTable.GetString15();
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(176, 23);
			this.txtPassword.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(104, 76);
			this.btnOK.Name = StringTable.GetString16();
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = StringTable.GetString17();
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(188, 76);
			this.btnCancel.Name = StringTable.GetString18();
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = StringTable.GetString21();
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// DBSettingsDialog
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(276, 108);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtUserID);
			this.Controls.Add(this.lblUserID);
			this.Font = new System.Drawing.Font(StringTable.GetString19(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.GetString22();
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = StringTable.GetString52();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Enter reaches this too, since btnOK is also the form's AcceptButton.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			Form1.strDBUserID = txtUserID.Text;
			Form1.strDBPassword = txtPassword.Text;
		}
	}
}
