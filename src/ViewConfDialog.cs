/*
 * A fixed-size dialog whose constructor copies the file name, formatted text and edit flag from
 * Form1's statics, so these must be set before it is created.
 */
using System.Windows.Forms;
using StringTable = Resources.StringTable;

namespace VersionViewer
{
	/// <summary>
	/// Shows the loaded config file as indented XML, read-only unless
	/// Form1.isConfEditBoxEditable is set.
	/// </summary>
	public class ViewConfDialog : Form
	{
		private System.Windows.Forms.TextBox txtConf;
		private System.Windows.Forms.Button btnClose;

		public ViewConfDialog()
		{
			InitializeComponent();
			this.Text = Form1.strConfFileName;
			this.txtConf.Text = Form1.strFormattedConf;
			this.txtConf.ReadOnly = !Form1.isConfEditBoxEditable;
		}

		private void InitializeComponent()
		{
			this.txtConf = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtConf
			// 
			this.txtConf.Location = new System.Drawing.Point(8, 8);
			this.txtConf.Multiline = true;
			this.txtConf.Name = StringTable.GetString3();
			this.txtConf.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtConf.Size = new System.Drawing.Size(468, 300);
			this.txtConf.TabIndex = 0;
			this.txtConf.WordWrap = false;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(396, 316);
			this.btnClose.Name = StringTable.GetString4();
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = StringTable.GetString5();
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// ViewConfDialog
			// 
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(484, 348);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.txtConf);
			this.Font = new System.Drawing.Font(StringTable.GetString19(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.GetString6();
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
