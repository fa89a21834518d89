/*
 * Compares the version recorded in an XML configuration file with a version read from an embedded
 * Firebird database file, and shows a match or mismatch icon between the two panels. Either source
 * can be loaded with its open-file button, by dropping a single file on the form, or at startup
 * when a default file exists and the user agrees. Loaded paths, versions and the parsed config are
 * kept in public static fields, so each handler updates them and then repeats the same comparison.
 * A config load goes through ConfigLoader for parsing, formatting and path shortening. A database
 * load opens a connection, reads one value and clears the pool.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using FirebirdSql.Data.FirebirdClient;
using StringTable = Resources.StringTable;

namespace VersionViewer
{
	/// <summary>
	/// Main window; all loading logic runs in the event handlers wired up in InitializeComponent,
	/// not in the constructor.
	/// </summary>
	public class Form1 : Form
	{
		/// <summary>
		/// Holds non-control components such as tipControls, which is created with this container;
		/// Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox gbDescription;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.GroupBox gbConfFile;
		private System.Windows.Forms.Label lblFilePathOfConf;
		private System.Windows.Forms.Label lblFileCaptionOfConf;
		private System.Windows.Forms.Label lblVersionInConf;
		private System.Windows.Forms.Button btnViewConfFile;
		private System.Windows.Forms.Button btnChooseConfFile;
		private System.Windows.Forms.GroupBox gbDBFile;
		private System.Windows.Forms.Button btnDBSettings;
		private System.Windows.Forms.Button btnChooseDBFile;
		private System.Windows.Forms.Label lblFilePathOfDB;
		private System.Windows.Forms.Label lblFileCaptionOfDB;
		private System.Windows.Forms.Label lblVersionInDB;
		private System.Windows.Forms.StatusStrip stsInfo;
		/// <summary>
		/// Status bar text; each load writes a success or failure message here.
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel lblInfo;
		private System.Windows.Forms.OpenFileDialog dlgOpenConfFile;
		private System.Windows.Forms.OpenFileDialog dlgOpenDBFile;
		/// <summary>
		/// Shows the accept or cancel image from StatusImages after each comparison, with a
		/// matching tooltip.
		/// </summary>
		private System.Windows.Forms.PictureBox picCompResults;
		/// <summary>
		/// The initial config name is the same table entry as the default name of dlgOpenConfFile;
		/// Form1_Load uses it to look for a default file before the user picks one.
		/// </summary>
		public static string strConfFileName             = StringTable.GetString103();
		/// <summary>
		/// The GetString29 value marks "no path"; failure branches write it back so that side
		/// returns to unloaded.
		/// </summary>
		public static string strConfFileFullPath         = StringTable.GetString29();
		/// <summary>
		/// The GetString28 value is the "no version" marker; the comparison treats it as never
		/// matching, even when both sides hold it.
		/// </summary>
		public static string strVersionFromConf          = StringTable.GetString28();
		public static string strDBFileName               = StringTable.GetString107();
		public static string strDBFileFullPath           = StringTable.GetString29();
		public static string strVersionFromDB            = StringTable.GetString28();
		/// <summary>
		/// Null until a config parses; every load overwrites it, and btnViewConfFile_Click will not
		/// open the viewer while it is null.
		/// </summary>
		public static XmlDocument xmlEncodedConf         = null;
		/// <summary>
		/// Display text built from xmlEncodedConf by ConfigLoader.ConvertConfAsXml2Str; while it
		/// still holds the GetString29 value the viewer will not open.
		/// </summary>
		public static string strFormattedConf            = StringTable.GetString29();
		public static bool isConfEditBoxEditable          = false;
		/// <summary>
		/// Credentials for every embedded connection this form opens; because they are public
		/// static, a change made outside this class applies to the next database load.
		/// </summary>
		public static string strDBUserID                 = StringTable.GetString112();
		public static string strDBPassword               = StringTable.GetString113();
		private System.Windows.Forms.ToolTip tipControls;
		private System.Windows.Forms.PictureBox picReplaceVersionIcon;

		public Form1()
		{
			//
			// Windows フォーム デザイナ サポートに対して必要
			//
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the component container only on an explicit Dispose call, not from a finalizer,
		/// then lets the base form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null) components.Dispose();
			base.Dispose(disposing);
		}

		#region Cのコンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.gbDescription = new System.Windows.Forms.GroupBox();
			this.picReplaceVersionIcon = new System.Windows.Forms.PictureBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.gbConfFile = new System.Windows.Forms.GroupBox();
			this.btnViewConfFile = new System.Windows.Forms.Button();
			this.btnChooseConfFile = new System.Windows.Forms.Button();
			this.lblFilePathOfConf = new System.Windows.Forms.Label();
			this.lblFileCaptionOfConf = new System.Windows.Forms.Label();
			this.lblVersionInConf = new System.Windows.Forms.Label();
			this.gbDBFile = new System.Windows.Forms.GroupBox();
			this.btnDBSettings = new System.Windows.Forms.Button();
			this.btnChooseDBFile = new System.Windows.Forms.Button();
			this.lblFilePathOfDB = new System.Windows.Forms.Label();
			this.lblFileCaptionOfDB = new System.Windows.Forms.Label();
			this.lblVersionInDB = new System.Windows.Forms.Label();
			this.stsInfo = new System.Windows.Forms.StatusStrip();
			this.lblInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.dlgOpenConfFile = new System.Windows.Forms.OpenFileDialog();
			this.dlgOpenDBFile = new System.Windows.Forms.OpenFileDialog();
			this.tipControls = new System.Windows.Forms.ToolTip(this.components);
			this.picCompResults = new System.Windows.Forms.PictureBox();
			this.gbDescription.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picReplaceVersionIcon)).BeginInit();
			this.gbConfFile.SuspendLayout();
			this.gbDBFile.SuspendLayout();
			this.stsInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCompResults)).BeginInit();
			this.SuspendLayout();
			// 
			// gbDescription
			// 
			this.gbDescription.Controls.Add(this.picReplaceVersionIcon);
			this.gbDescription.Controls.Add(this.lblDescription);
			this.gbDescription.Controls.Add(this.lblTitle);
			this.gbDescription.Location = new System.Drawing.Point(8, 0);
			this.gbDescription.Name = StringTable.GetString7();
			this.gbDescription.Size = new System.Drawing.Size(468, 100);
			this.gbDescription.TabIndex = 0;
			this.gbDescription.TabStop = false;
			// 
			// picReplaceVersionIcon
			// 
			this.picReplaceVersionIcon.Image = StatusImages.GetReplaceVersionImage();
			this.picReplaceVersionIcon.Location = new System.Drawing.Point(160, 12);
			this.picReplaceVersionIcon.Name = StringTable.GetString81();
			this.picReplaceVersionIcon.Size = new System.Drawing.Size(20, 20);
			this.picReplaceVersionIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picReplaceVersionIcon.TabIndex = 10;
			this.picReplaceVersionIcon.TabStop = false;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(4, 32);
			this.lblDescription.Name = StringTable.GetString11();
			this.lblDescription.Size = new System.Drawing.Size(460, 60);
			this.lblDescription.TabIndex = 1;
			this.lblDescription.Text = resources.GetString(StringTable.GetString82());
			// 
			// lblTitle
			// 
			this.lblTitle.Location = new System.Drawing.Point(4, 16);
			this.lblTitle.Name = StringTable.GetString13();
			this.lblTitle.Size = new System.Drawing.Size(460, 16);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = StringTable.GetString83();
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// gbConfFile
			// 
			this.gbConfFile.Controls.Add(this.btnViewConfFile);
			this.gbConfFile.Controls.Add(this.btnChooseConfFile);
			this.gbConfFile.Controls.Add(this.lblFilePathOfConf);
			this.gbConfFile.Controls.Add(this.lblFileCaptionOfConf);
			this.gbConfFile.Controls.Add(this.lblVersionInConf);
			this.gbConfFile.Location = new System.Drawing.Point(8, 104);
			this.gbConfFile.Name = StringTable.GetString84();
			this.gbConfFile.Size = new System.Drawing.Size(216, 92);
			this.gbConfFile.TabIndex = 1;
			this.gbConfFile.TabStop = false;
			this.gbConfFile.Text = StringTable.GetString85();
			// 
			// btnViewConfFile
			// 
			this.btnViewConfFile.Image = StatusImages.GetViewConfImage();
			this.btnViewConfFile.Location = new System.Drawing.Point(184, 56);
			this.btnViewConfFile.Name = StringTable.GetString86();
			this.btnViewConfFile.Size = new System.Drawing.Size(24, 24);
			this.btnViewConfFile.TabIndex = 6;
			this.btnViewConfFile.UseVisualStyleBackColor = true;
			this.btnViewConfFile.Click += new System.EventHandler(this.btnViewConfFile_Click);
			// 
			// btnChooseConfFile
			// 
			this.btnChooseConfFile.Location = new System.Drawing.Point(8, 56);
			this.btnChooseConfFile.Name = StringTable.GetString87();
			this.btnChooseConfFile.Size = new System.Drawing.Size(168, 24);
			this.btnChooseConfFile.TabIndex = 5;
			this.btnChooseConfFile.Text = StringTable.GetString88();
			this.btnChooseConfFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnChooseConfFile.UseVisualStyleBackColor = true;
			this.btnChooseConfFile.Click += new System.EventHandler(this.btnChooseConfFile_Click);
			// 
			// lblFilePathOfConf
			// 
			this.lblFilePathOfConf.Location = new System.Drawing.Point(96, 36);
			this.lblFilePathOfConf.Name = StringTable.GetString89();
			this.lblFilePathOfConf.Size = new System.Drawing.Size(116, 16);
			this.lblFilePathOfConf.TabIndex = 4;
			this.lblFilePathOfConf.Text = StringTable.GetString30();
			// 
			// lblFileCaptionOfConf
			// 
			this.lblFileCaptionOfConf.Location = new System.Drawing.Point(4, 36);
			this.lblFileCaptionOfConf.Name = StringTable.GetString90();
			this.lblFileCaptionOfConf.Size = new System.Drawing.Size(92, 16);
			this.lblFileCaptionOfConf.TabIndex = 3;
			this.lblFileCaptionOfConf.Text = StringTable.GetString91();
			// 
			// lblVersionInConf
			// 
			this.lblVersionInConf.Location = new System.Drawing.Point(4, 20);
			this.lblVersionInConf.Name = StringTable.GetString92();
			this.lblVersionInConf.Size = new System.Drawing.Size(208, 16);
			this.lblVersionInConf.TabIndex = 2;
			this.lblVersionInConf.Text = StringTable.GetString28();
			this.lblVersionInConf.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// gbDBFile
			// 
			this.gbDBFile.Controls.Add(this.btnDBSettings);
			this.gbDBFile.Controls.Add(this.btnChooseDBFile);
			this.gbDBFile.Controls.Add(this.lblFilePathOfDB);
			this.gbDBFile.Controls.Add(this.lblFileCaptionOfDB);
			this.gbDBFile.Controls.Add(this.lblVersionInDB);
			this.gbDBFile.Location = new System.Drawing.Point(260, 104);
			this.gbDBFile.Name = StringTable.GetString93();
			this.gbDBFile.Size = new System.Drawing.Size(216, 92);
			this.gbDBFile.TabIndex = 7;
			this.gbDBFile.TabStop = false;
			this.gbDBFile.Text = StringTable.GetString94();
			// 
			// btnDBSettings
			// 
			this.btnDBSettings.Image = StatusImages.GetDBSettingsImage();
			this.btnDBSettings.Location = new System.Drawing.Point(184, 56);
			this.btnDBSettings.Name = StringTable.GetString95();
			this.btnDBSettings.Size = new System.Drawing.Size(24, 24);
			this.btnDBSettings.TabIndex = 6;
			this.btnDBSettings.UseVisualStyleBackColor = true;
			this.btnDBSettings.Click += new System.EventHandler(this.btnDBSettings_Click);
			// 
			// btnChooseDBFile
			// 
			this.btnChooseDBFile.Location = new System.Drawing.Point(8, 56);
			this.btnChooseDBFile.Name = StringTable.GetString96();
			this.btnChooseDBFile.Size = new System.Drawing.Size(168, 24);
			this.btnChooseDBFile.TabIndex = 5;
			this.btnChooseDBFile.Text = StringTable.GetString88();
			this.btnChooseDBFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnChooseDBFile.UseVisualStyleBackColor = true;
			this.btnChooseDBFile.Click += new System.EventHandler(this.btnChooseDBFile_Click);
			// 
			// lblFilePathOfDB
			// 
			this.lblFilePathOfDB.Location = new System.Drawing.Point(96, 36);
			this.lblFilePathOfDB.Name = StringTable.GetString97();
			this.lblFilePathOfDB.Size = new System.Drawing.Size(116, 16);
			this.lblFilePathOfDB.TabIndex = 4;
			this.lblFilePathOfDB.Text = StringTable.GetString30();
			// 
			// lblFileCaptionOfDB
			// 
			this.lblFileCaptionOfDB.Location = new System.Drawing.Point(4, 36);
			this.lblFileCaptionOfDB.Name = StringTable.GetString98();
			this.lblFileCaptionOfDB.Size = new System.Drawing.Size(92, 16);
			this.lblFileCaptionOfDB.TabIndex = 3;
			this.lblFileCaptionOfDB.Text = StringTable.GetString91();
			// 
			// lblVersionInDB
			// 
			this.lblVersionInDB.Location = new System.Drawing.Point(4, 20);
			this.lblVersionInDB.Name = StringTable.GetString99();
			this.lblVersionInDB.Size = new System.Drawing.Size(208, 16);
			this.lblVersionInDB.TabIndex = 2;
			this.lblVersionInDB.Text = StringTable.GetString28();
			this.lblVersionInDB.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// stsInfo
			// 
			this.stsInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblInfo});
			this.stsInfo.Location = new System.Drawing.Point(0, 203);
			this.stsInfo.Name = StringTable.GetString100();
			this.stsInfo.ShowItemToolTips = true;
			this.stsInfo.Size = new System.Drawing.Size(484, 22);
			this.stsInfo.SizingGrip = false;
			this.stsInfo.TabIndex = 9;
			this.stsInfo.Text = StringTable.GetString100();
			// 
			// lblInfo
			// 
			this.lblInfo.AutoToolTip = true;
			this.lblInfo.Name = StringTable.GetString101();
			this.lblInfo.Size = new System.Drawing.Size(469, 17);
			this.lblInfo.Spring = true;
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dlgOpenConfFile
			// 
			this.dlgOpenConfFile.DefaultExt = StringTable.GetString102();
			this.dlgOpenConfFile.FileName = StringTable.GetString103();
			this.dlgOpenConfFile.Filter = StringTable.GetString104();
			this.dlgOpenConfFile.Title = StringTable.GetString105();
			// 
			// dlgOpenDBFile
			// 
			this.dlgOpenDBFile.DefaultExt = StringTable.GetString106();
			this.dlgOpenDBFile.FileName = StringTable.GetString107();
			this.dlgOpenDBFile.Filter = StringTable.GetString108();
			this.dlgOpenDBFile.Title = StringTable.GetString109();
			// 
			// picCompResults
			// 
			this.picCompResults.Location = new System.Drawing.Point(228, 136);
			this.picCompResults.Name = StringTable.GetString110();
			this.picCompResults.Size = new System.Drawing.Size(28, 28);
			this.picCompResults.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picCompResults.TabIndex = 8;
			this.picCompResults.TabStop = false;
			// 
			// Form1
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 225);
			this.Controls.Add(this.stsInfo);
			this.Controls.Add(this.picCompResults);
			this.Controls.Add(this.gbDBFile);
			this.Controls.Add(this.gbConfFile);
			this.Controls.Add(this.gbDescription);
			this.Font = new System.Drawing.Font(StringTable.GetString19(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetString20())));
            this.MaximizeBox = false;
			this.Name = StringTable.GetString111();
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = StringTable.GetString83();
			this.Load += new System.EventHandler(this.Form1_Load);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
			this.gbDescription.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picReplaceVersionIcon)).EndInit();
			this.gbConfFile.ResumeLayout(false);
			this.gbDBFile.ResumeLayout(false);
			this.stsInfo.ResumeLayout(false);
			this.stsInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCompResults)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Loads a config chosen in the dialog; cancelling leaves all state and the icon untouched,
		/// because everything runs inside the OK branch.
		/// </summary>
		private void btnChooseConfFile_Click(object sender, EventArgs e)
		{
			if (dlgOpenConfFile.ShowDialog() == DialogResult.OK)
			{
				// ファイルフルパスから、ファイル名だけを取り出して、strConfFileNameに保存する
				strConfFileFullPath = dlgOpenConfFile.FileName;
				// SafeFileName has no directory part and is used in messages and the status bar.
				strConfFileName        = dlgOpenConfFile.SafeFileName;

				// A null result means the file could not be parsed and selects the error branch
				// below.
				xmlEncodedConf                 = ConfigLoader.GetConfAsXmlStruct(strConfFileFullPath);
				if (xmlEncodedConf != null)
				{
					// Reset first so a previously loaded version does not survive when the new
					// config lacks the version node.
					strVersionFromConf = StringTable.GetString28();
					//バージョンノードを見つけてきて
					foreach (XmlNode node in xmlEncodedConf.DocumentElement)
					{
						// Only the first direct child of the root with this name is used. If none
						// exists, strVersionFromConf stays the placeholder.
						if (node.Name == StringTable.GetString23())
						{
							strVersionFromConf = node.InnerText;
							break;
						}
					}

					// edit box編集不可形式の文字列を得る
					strFormattedConf = ConfigLoader.ConvertConfAsXml2Str(xmlEncodedConf);


					lblVersionInConf.Text        = strVersionFromConf;
					// The label gets a shortened path (length argument 20); the full path goes
					// into the tooltip after the comparison.
					lblFilePathOfConf.Text         = ConfigLoader.AbridgeString(strConfFileFullPath, 20);
					lblInfo.Text   = StringTable.GetString24() + strConfFileName;
				}
				else
				{
					// Version and path return to their markers, but strConfFileName keeps the new
					// name. Because xmlEncodedConf is now null, the view button refuses to open
					// until another config loads.
					MessageBox.Show(StringTable.GetString25() + strConfFileName + StringTable.GetString26(), StringTable.GetString27() + strConfFileName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					strVersionFromConf      = StringTable.GetString28();
					lblVersionInConf.Text = strVersionFromConf;
					strConfFileFullPath            = StringTable.GetString29();
					lblFilePathOfConf.Text      = StringTable.GetString30();
				}

				// Counts as a match only when both sides hold the same real version. If both hold
				// the same version string, the accept image is shown. If both are still at the
				// GetString28 marker, they are equal but fail the extra checks, so the cancel
				// image is shown.
				if (strVersionFromConf == strVersionFromDB && strVersionFromConf != StringTable.GetString28() && strVersionFromDB != StringTable.GetString28())
				{
					picCompResults.Image = StatusImages.GetAcceptImage();
					tipControls.SetToolTip(picCompResults, StringTable.GetString31());
				}
				else
				{
					picCompResults.Image = StatusImages.GetCancelImage();
					tipControls.SetToolTip(picCompResults, StringTable.GetString32());
				}

				// After a failure this tooltip shows the path marker rather than a real path.
				tipControls.SetToolTip(lblFilePathOfConf, strConfFileFullPath);
			}
		}

		/// <summary>
		/// Opens the config viewer only when a config is loaded and its file still exists on disk;
		/// otherwise the config side is reset to unloaded.
		/// </summary>
		private void btnViewConfFile_Click(object sender, EventArgs e)
		{
			//Confファイルパスを見て
			if (strFormattedConf != StringTable.GetString29()
			    && xmlEncodedConf != null
			    && (File.Exists(strConfFileFullPath)))
			{
				// ViewConfDialogを呼ぶ
				var confViewer      = new ViewConfDialog();
				// Modal, so execution resumes after the viewer closes. The label is then reread
				// from strVersionFromConf, so any change made to that static field while the
				// dialog was open is shown and compared.
				confViewer.ShowDialog();
				// 表示更新
				lblVersionInConf.Text = strVersionFromConf;
				// 画像更新
				if (strVersionFromConf == strVersionFromDB && strVersionFromConf != StringTable.GetString28() && strVersionFromDB != StringTable.GetString28())
				{
					picCompResults.Image = StatusImages.GetAcceptImage();
					tipControls.SetToolTip(picCompResults, StringTable.GetString31());
				}
				else
				{
					picCompResults.Image = StatusImages.GetCancelImage();
					tipControls.SetToolTip(picCompResults, StringTable.GetString32());
				}
			}
			else
			{
				// File.Exists is checked on every click, so a file deleted after loading also ends
				// up here.
				MessageBox.Show(StringTable.GetString33() , StringTable.GetString34() , MessageBoxButtons.OK, MessageBoxIcon.Information);
				strVersionFromConf                 = StringTable.GetString28();
				lblVersionInConf.Text   = strVersionFromConf;
				strConfFileFullPath     = StringTable.GetString29();
				lblFilePathOfConf.Text      = StringTable.GetString30();
				if (strVersionFromConf == strVersionFromDB && strVersionFromConf != StringTable.GetString28() && strVersionFromDB != StringTable.GetString28())
				{
					picCompResults.Image = StatusImages.GetAcceptImage();
					tipControls.SetToolTip(picCompResults, StringTable.GetString31());
				}
				else
				{
					picCompResults.Image = StatusImages.GetCancelImage();
					tipControls.SetToolTip(picCompResults, StringTable.GetString32());
				}
				// The tooltip is set to the label's marker text, matching the reset label.
				tipControls.SetToolTip(lblFilePathOfConf, lblFilePathOfConf.Text);
			}
		}

		/// <summary>
		/// Startup verifies the required files, sets initial labels and tooltips, offers to load a
		/// default config and a default database, then runs one comparison.
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
		{
			// Each of the twelve table entries is appended to the working directory as a plain
			// string, with no separator inserted. The working directory can differ from the
			// executable's folder.
			foreach (var str in new [] {StringTable.GetString35(),
			                            StringTable.GetString36(),
			                            StringTable.GetString37(),
			                            StringTable.GetString38(),
			                            StringTable.GetString39(),
			                            StringTable.GetString40(),
			                            StringTable.GetString41(),
			                            StringTable.GetString42(),
			                            StringTable.GetString43(),
			                            StringTable.GetString44(),
			                            StringTable.GetString45(),
			                            StringTable.GetString46()})
			{
				//各々がプログラムの起動ディレクトリに存在しているか、まずチェックする
				if (!File.Exists(Directory.GetCurrentDirectory() + str))
				{//無ければ終了
					// 表示(警告文, 文書タイトル, ボタン, アイコン)
					MessageBox.Show(StringTable.GetString47() + Directory.GetCurrentDirectory() + str + StringTable.GetString48() , StringTable.GetString49(), MessageBoxButtons.OK, MessageBoxIcon.Error);

					//終了メソッド
					Close();
					// Returning right after Close keeps the rest of the setup from running on a
					// closing form.
					return;
				}
			}

			// Labels start from the static fields, which hold their markers unless something
			// changed them earlier.
			lblVersionInConf.Text = strVersionFromConf;
			lblFilePathOfConf.Text = StringTable.GetString30();
			lblVersionInDB.Text = strVersionFromDB;
			lblFilePathOfDB.Text = StringTable.GetString30();
			lblInfo.Text = StringTable.GetString50();

			tipControls.SetToolTip(btnViewConfFile, StringTable.GetString51());
			tipControls.SetToolTip(btnDBSettings, StringTable.GetString52());

			//既定のconfファイルがあれば
			if (File.Exists(StringTable.GetString53() + strConfFileName))
			{
				//Confを読みに行くか聞かれて
				if (MessageBox.Show(StringTable.GetString54() + System.IO.Directory.GetParent(Directory.GetCurrentDirectory()) + StringTable.GetString55() + strConfFileName + StringTable.GetString56(), StringTable.GetString57() + strConfFileName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
				{
					// The config is read from the parent of the working directory.
					strConfFileFullPath = System.IO.Directory.GetParent(Directory.GetCurrentDirectory()) + StringTable.GetString58() + strConfFileName;

					//read
					xmlEncodedConf      = ConfigLoader.GetConfAsXmlStruct(strConfFileFullPath);
					if (xmlEncodedConf != null)
					{
						//バージョンノードを見つけてきて
						foreach (XmlNode node in xmlEncodedConf.DocumentElement)
						{
							// The first direct child of the root with the version node name wins;
							// any later ones are ignored.
							if (node.Name == StringTable.GetString23())
							{
								strVersionFromConf = node.InnerText;
								break;
							}
						}

						// edit box編集不可形式の文字列を得る
						strFormattedConf = ConfigLoader.ConvertConfAsXml2Str(xmlEncodedConf);


						lblVersionInConf.Text   = strVersionFromConf;
						lblFilePathOfConf.Text = ConfigLoader.AbridgeString(strConfFileFullPath, 20);
						tipControls.SetToolTip(lblFilePathOfConf, strConfFileFullPath);
						lblInfo.Text    = StringTable.GetString24() + strConfFileName;
					}
					else
					{
						MessageBox.Show(StringTable.GetString59() + strConfFileName + StringTable.GetString26(), StringTable.GetString27() + strConfFileName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						strVersionFromConf      = StringTable.GetString28();
						lblVersionInConf.Text   = strVersionFromConf;
						strConfFileFullPath     = StringTable.GetString29();
						lblFilePathOfConf.Text      = StringTable.GetString30();
						tipControls.SetToolTip(lblFilePathOfConf, lblFilePathOfConf.Text);
						// This failure status text differs from the dialog path, which leaves
						// lblInfo as it was.
						lblInfo.Text            = StringTable.GetString60();
					}
				}
			}

			//既定のDBファイルがあれば
			if (File.Exists(StringTable.GetString61() + strDBFileName))
			{
				//DBを読みに行くか聞かれて
				if (MessageBox.Show(StringTable.GetString54() + System.IO.Directory.GetParent(Directory.GetCurrentDirectory()) + StringTable.GetString62() + strDBFileName + StringTable.GetString63(), StringTable.GetString64() + strDBFileName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
				{
					// As with the config, the database is read from the parent of the working
					// directory.
					strDBFileFullPath = System.IO.Directory.GetParent(Directory.GetCurrentDirectory()) + StringTable.GetString65() + strDBFileName;

					//read
					try
					{
						// The embedded server type opens the file in-process through the client
						// library named in the table, using the stored user and password.
						var        connectionString = new FbConnectionStringBuilder
						{
							UserID = strDBUserID,
							Password = strDBPassword,
							Database = strDBFileFullPath,
							ServerType = FbServerType.Embedded,
							ClientLibrary = StringTable.GetString66() ,
							Charset = StringTable.GetString67()
						}.ToString();

						// The using declarations dispose reader, command and connection when the
						// try block ends, including when an exception leaves it.
						using var  connection = new FbConnection(connectionString);
						connection.Open();
						using var  command    = new FbCommand(StringTable.GetString68(), connection);
						using var  dr         = command.ExecuteReader();
						// Only the first column of the first row is used.
						dr.Read();
						// The raw value goes through a regex replacement defined in the table. The
						// result is what gets compared with the config version, so both must come
						// out in the same form.
						strVersionFromDB = Regex.Replace(dr[0].ToString(), StringTable.GetString69(), StringTable.GetString70());
						lblVersionInDB.Text      = strVersionFromDB;
						lblFilePathOfDB.Text   = ConfigLoader.AbridgeString(strDBFileFullPath, 20);
						tipControls.SetToolTip(lblFilePathOfDB, strDBFileFullPath);
						dr.Close();
						connection.Close();
						// Clearing the pool drops the pooled connection so the embedded database
						// file is not held open after the read.
						FbConnection.ClearPool(connection);
						lblInfo.Text = StringTable.GetString71() + strDBFileName + StringTable.GetString72();
					}
					catch
					{
						// The using lines have closed the connection into the pool; clear it so the file is released.
						FbConnection.ClearAllPools();
						// Any exception, from connecting through reading, lands here and returns
						// the database side to its unloaded markers.
						MessageBox.Show(StringTable.GetString73() + strDBFileFullPath + StringTable.GetString74() + strDBFileName + StringTable.GetString75(), StringTable.GetString76() + strDBFileName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						strVersionFromDB        = StringTable.GetString28();
						lblVersionInDB.Text     = strVersionFromDB;
						lblFilePathOfDB.Text   = StringTable.GetString30();
						strDBFileFullPath       = StringTable.GetString29();
						tipControls.SetToolTip(lblFilePathOfDB, lblFilePathOfDB.Text);
						lblInfo.Text            = StringTable.GetString77() + strDBFileName + StringTable.GetString78();
					}
				}
			}

			// Runs whether or not either default load happened, so the icon shows a state once
			// setup completes.
			if (strVersionFromConf == strVersionFromDB && strVersionFromConf != StringTable.GetString28() && strVersionFromDB != StringTable.GetString28())
			{
				picCompResults.Image = StatusImages.GetAcceptImage();
				tipControls.SetToolTip(picCompResults, StringTable.GetString31());
			}
			else
			{
				picCompResults.Image = StatusImages.GetCancelImage();
				tipControls.SetToolTip(picCompResults, StringTable.GetString32());
			}
		}

		/// <summary>
		/// Same database load as in Form1_Load, but for a file chosen in the dialog; cancelling
		/// changes nothing.
		/// </summary>
		private void btnChooseDBFile_Click(object sender, EventArgs e)
		{
			if (dlgOpenDBFile.ShowDialog() == DialogResult.OK)
			{
				strDBFileFullPath = dlgOpenDBFile.FileName;
				// The name is stored before the attempt so error messages can include it.
				strDBFileName     = dlgOpenDBFile.SafeFileName;

				try
				{
					var connectionString = new FbConnectionStringBuilder
					{
						UserID = strDBUserID,
						Password = strDBPassword,
						Database = strDBFileFullPath,
						ServerType = FbServerType.Embedded,
						ClientLibrary = StringTable.GetString66() ,
						Charset = StringTable.GetString67()
					}.ToString();

					using var  connection = new FbConnection(connectionString);
					connection.Open();
					using var  command    = new FbCommand(StringTable.GetString68(), connection);
					using var  dr         = command.ExecuteReader();
					dr.Read();
					strVersionFromDB = Regex.Replace(dr[0].ToString(), StringTable.GetString69(), StringTable.GetString70());
					lblVersionInDB.Text      = strVersionFromDB;
					lblFilePathOfDB.Text   = ConfigLoader.AbridgeString(strDBFileFullPath, 20);
					tipControls.SetToolTip(lblFilePathOfDB, strDBFileFullPath);
					dr.Close();
					connection.Close();
					FbConnection.ClearPool(connection);
					lblInfo.Text = StringTable.GetString71() + strDBFileName + StringTable.GetString72();
				}
				catch
				{
					// The connection variable is scoped to the try block, so only the global clear
					// can be reached here.
					FbConnection.ClearAllPools();
					MessageBox.Show(StringTable.GetString73() + strDBFileFullPath + StringTable.GetString74() + strDBFileName + StringTable.GetString75(), StringTable.GetString76() + strDBFileName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					strVersionFromDB        = StringTable.GetString28();
					lblVersionInDB.Text     = strVersionFromDB;
					lblFilePathOfDB.Text   = StringTable.GetString30();
					strDBFileFullPath       = StringTable.GetString29();
					tipControls.SetToolTip(lblFilePathOfDB, lblFilePathOfDB.Text);
					lblInfo.Text            = StringTable.GetString77() + strDBFileName + StringTable.GetString78();
				}

				// The comparison runs after either outcome, so a failed load turns the icon to
				// cancel.
				if (strVersionFromConf == strVersionFromDB && strVersionFromConf != StringTable.GetString28() && strVersionFromDB != StringTable.GetString28())
				{
					picCompResults.Image = StatusImages.GetAcceptImage();
					tipControls.SetToolTip(picCompResults, StringTable.GetString31());
				}
				else
				{
					picCompResults.Image = StatusImages.GetCancelImage();
					tipControls.SetToolTip(picCompResults, StringTable.GetString32());
				}
			}
		}

		/// <summary>
		/// Opens the settings dialog modally and disposes it on return. No reload happens here, so
		/// any change to the static credentials is used only by the next database load.
		/// </summary>
		private void btnDBSettings_Click(object sender, EventArgs e)
		{
			using var frmDBS = new DBSettingsDialog();
			frmDBS.ShowDialog();
		}

		/// <summary>
		/// Sets a copy effect only for exactly one file with either of the two table extensions; in
		/// every other case Effect is not set here.
		/// </summary>
		private void Form1_DragEnter(object sender, DragEventArgs e)
		{
			// ドラッグ＆ドロップによってデータが融通されてきたとき
			if (!e.Data.GetDataPresent(DataFormats.FileDrop)) return;

			var files = (string[])e.Data.GetData(DataFormats.FileDrop);
			// With one file the loop runs once; break only stops it after the match.
			if (files.Length == 1)
			{
				// 融通されてきたデータは一つであった
				foreach (var file in files)
				{
					var extension = Path.GetExtension(file);
					// チェック対象の拡張子が「.conf」あるいは「.fdb」だったら
					if (extension.Equals(StringTable.GetString79(), StringComparison.CurrentCultureIgnoreCase) ||
					    extension.Equals(StringTable.GetString80(), StringComparison.CurrentCultureIgnoreCase))
					{
						e.Effect = DragDropEffects.Copy;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Handles every dropped path, though DragEnter only lets single-file drops through. A
		/// config extension and a database extension each trigger their own load, and one
		/// comparison runs at the end.
		/// </summary>
		private void Form1_DragDrop(object sender, DragEventArgs e)
		{
			//受け取ったファイルそれぞれ対して
			foreach (var file in (string[])e.Data.GetData(DataFormats.FileDrop))
			{
				//拡張子を見る
				var extension = Path.GetExtension(file);
				//confファイルの場合は
				if (extension.Equals(StringTable.GetString79(), StringComparison.CurrentCultureIgnoreCase))
				{
					//ファイルのフルパスをグローバル変数に代入しておいて
					strConfFileFullPath        = file;
					//ファイル名も
					strConfFileName                = Path.GetFileName(file);
					//ファイルを読みに行って
					xmlEncodedConf                 = ConfigLoader.GetConfAsXmlStruct(strConfFileFullPath);
					if (xmlEncodedConf != null)
					{
						// Reset so an old version does not survive a config without the version
						// node.
						strVersionFromConf = StringTable.GetString28();
						//バージョンノードを見つけてきて
						foreach (XmlNode node in xmlEncodedConf.DocumentElement)
						{
							// This is the same first-match lookup as the dialog path; a config
							// without this node leaves the placeholder.
							if (node.Name == StringTable.GetString23())
							{
								strVersionFromConf = node.InnerText;
								break;
							}
						}
						// edit box編集不可形式の文字列を得る
						strFormattedConf = ConfigLoader.ConvertConfAsXml2Str(xmlEncodedConf);

						// 表示
						lblVersionInConf.Text           = strVersionFromConf;
						lblFilePathOfConf.Text            = ConfigLoader.AbridgeString(strConfFileFullPath, 20);
						tipControls.SetToolTip(lblFilePathOfConf, strConfFileFullPath);
						lblInfo.Text       = StringTable.GetString24() + strConfFileName;
					}
					else
					{
						MessageBox.Show(StringTable.GetString59() + strConfFileName + StringTable.GetString26(), StringTable.GetString27() + strConfFileName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						strVersionFromConf      = StringTable.GetString28();
						lblVersionInConf.Text   = strVersionFromConf;
						strConfFileFullPath     = StringTable.GetString29();
						lblFilePathOfConf.Text      = StringTable.GetString30();
						tipControls.SetToolTip(lblFilePathOfConf, lblFilePathOfConf.Text);
						// This matches the startup failure text rather than the dialog path, which
						// leaves lblInfo as it was.
						lblInfo.Text            = StringTable.GetString60();
					}
				}
				//dbファイルの場合は
				if (extension.Equals(StringTable.GetString80(), StringComparison.CurrentCultureIgnoreCase))
				{
					// The database drop uses the same connect, read and clear sequence as the
					// dialog path.
					strDBFileFullPath = file;
					strDBFileName     = Path.GetFileName(file);
					try
					{
						var        connectionString = new FbConnectionStringBuilder
						{
							UserID = strDBUserID,
							Password = strDBPassword,
							Database = strDBFileFullPath,
							ServerType = FbServerType.Embedded,
							ClientLibrary = StringTable.GetString66() ,
							Charset = StringTable.GetString67()
						}.ToString();

						using var  connection = new FbConnection(connectionString);
						connection.Open();
						using var  command    = new FbCommand(StringTable.GetString68(), connection);
						using var  dr         = command.ExecuteReader();
						dr.Read();
						strVersionFromDB = Regex.Replace(dr[0].ToString(), StringTable.GetString69(), StringTable.GetString70());
						lblVersionInDB.Text      = strVersionFromDB;
						lblFilePathOfDB.Text   = ConfigLoader.AbridgeString(strDBFileFullPath, 20);
						tipControls.SetToolTip(lblFilePathOfDB, strDBFileFullPath);
						dr.Close();
						connection.Close();
						FbConnection.ClearPool(connection);
						lblInfo.Text = StringTable.GetString71() + strDBFileName + StringTable.GetString72();
					}
					catch
					{
						// As in the dialog path, the connection is out of scope here, so all pools
						// are cleared.
						FbConnection.ClearAllPools();
						MessageBox.Show(StringTable.GetString73() + strDBFileFullPath + StringTable.GetString74() + strDBFileName + StringTable.GetString75(), StringTable.GetString76() + strDBFileName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						strVersionFromDB        = StringTable.GetString28();
						lblVersionInDB.Text     = strVersionFromDB;
						lblFilePathOfDB.Text   = StringTable.GetString30();
						strDBFileFullPath       = StringTable.GetString29();
						tipControls.SetToolTip(lblFilePathOfDB, lblFilePathOfDB.Text);
						lblInfo.Text            = StringTable.GetString77() + strDBFileName + StringTable.GetString78();
					}
				}
			}
			//バージョンを照合
			if (strVersionFromConf == strVersionFromDB && strVersionFromConf != StringTable.GetString28() && strVersionFromDB != StringTable.GetString28())
			{
				picCompResults.Image = StatusImages.GetAcceptImage();
				tipControls.SetToolTip(picCompResults, StringTable.GetString31());
			}
			else
			{
				picCompResults.Image = StatusImages.GetCancelImage();
				tipControls.SetToolTip(picCompResults, StringTable.GetString32());
			}
		}
	}
}
