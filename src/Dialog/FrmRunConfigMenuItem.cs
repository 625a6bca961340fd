/*
 * Modal editor for one menu item's settings: the constructors fill the controls and the caller
 * reads the properties after OK. Mode 1 titles the dialog for modifying; any other value titles it
 * for adding. The shortcut passes through a KeysConverter in both directions. The show type passes
 * through the combo box index, which matches FormShowType's values. The form file is only
 * displayed, and no property returns it.
 */
using System;
using System.Windows.Forms;

using ICSharpCode.Core;

using Zenrolor.Gui.Run.Global;

namespace Zenrolor.Gui.Run.Dialog
{
	/// <summary>
	/// 菜单项编辑: mode 0 adds an item, mode 1 modifies one.
	/// </summary>
	public class FrmRunConfigMenuItem : Form
	{
		private KeysConverter keysConverter = new KeysConverter();
		private Label label1;
		private Label lblParentText;
		private Label label2;
		private TextBox txtNodeText;
		private Label label3;
		private TextBox txtNodeImg;
		private Button btnSelectImg;
		private Label label4;
		private TextBox txtShortCut;
		private Label label5;
		private ComboBox cbShowType;
		private Label label6;
		private Label lblFormFile;
		private CheckBox chkIsAutoLoad;
		private Button btnOK;
		private Button btnCancel;

		/// <summary>
		/// 添加顶级菜单项
		/// </summary>
		public FrmRunConfigMenuItem()
			: this(0, StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_parentText")), string.Empty)
		{
		}

		public FrmRunConfigMenuItem(int mode, string parentText, string nodeText)
			: this(mode, parentText, nodeText, Keys.None, FormShowType.View, string.Empty, false)
		{
		}

		public FrmRunConfigMenuItem(int mode, string parentText, string nodeText, Keys shortCut, FormShowType showType, string formFile, bool isAutoLoad)
		{
			InitializeComponent();
			this.Text = mode == 1 ? "修改菜单项" : "添加菜单项";
			lblParentText.Text = parentText;
			txtNodeText.Text = nodeText;
			txtShortCut.Text = keysConverter.ConvertToString(shortCut);
			// Casts the enum to an item index: View 0 is the first entry and Dialog 1 the second.
			cbShowType.SelectedIndex = (int)showType;
			lblFormFile.Text = formFile;
			chkIsAutoLoad.Checked = isAutoLoad;
		}

		public string NodeText
		{
			get { return txtNodeText.Text; }
		}

		/// <summary>
		/// 图标文件路径
		/// </summary>
		public string NodeImg
		{
			get { return txtNodeImg.Text; }
		}

		public Keys ShortCut
		{
			// Parses the text the constructor wrote, e.g. Keys.Control | Keys.S shown as "Ctrl+S";
			// text the converter cannot parse throws here.
			get { return (Keys)keysConverter.ConvertFromString(txtShortCut.Text); }
		}

		/// <summary>
		/// The index of the chosen FormShowType.
		/// </summary>
		public int ShowType
		{
			get { return cbShowType.SelectedIndex; }
		}

		public bool IsAutoLoad
		{
			get { return chkIsAutoLoad.Checked; }
		}

		/// <summary>
		/// Only fills the path box; the chosen file is not loaded here.
		/// </summary>
		private void btnSelectImg_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "图标文件|*.ico;*.png;*.bmp;*.gif;*.jpg";
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				txtNodeImg.Text = dialog.FileName;
			}
		}

		#region "Visual controls design"
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.lblParentText = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtNodeText = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtNodeImg = new System.Windows.Forms.TextBox();
			this.btnSelectImg = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txtShortCut = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cbShowType = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lblFormFile = new System.Windows.Forms.Label();
			this.chkIsAutoLoad = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "上级节点：";
			// 
			// lblParentText
			// 
			this.lblParentText.AutoSize = true;
			this.lblParentText.Location = new System.Drawing.Point(90, 15);
			this.lblParentText.Name = "lblParentText";
			this.lblParentText.Size = new System.Drawing.Size(0, 12);
			this.lblParentText.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "节点名称：";
			// 
			// txtNodeText
			// 
			this.txtNodeText.Location = new System.Drawing.Point(90, 40);
			this.txtNodeText.Name = "txtNodeText";
			this.txtNodeText.Size = new System.Drawing.Size(220, 21);
			this.txtNodeText.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 71);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "图标文件：";
			// 
			// txtNodeImg
			// 
			this.txtNodeImg.Location = new System.Drawing.Point(90, 68);
			this.txtNodeImg.Name = "txtNodeImg";
			this.txtNodeImg.Size = new System.Drawing.Size(184, 21);
			this.txtNodeImg.TabIndex = 5;
			// 
			// btnSelectImg
			// 
			this.btnSelectImg.Location = new System.Drawing.Point(280, 67);
			this.btnSelectImg.Name = "btnSelectImg";
			this.btnSelectImg.Size = new System.Drawing.Size(30, 23);
			this.btnSelectImg.TabIndex = 6;
			this.btnSelectImg.Text = "...";
			this.btnSelectImg.UseVisualStyleBackColor = true;
			this.btnSelectImg.Click += new System.EventHandler(this.btnSelectImg_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 99);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(53, 12);
			this.label4.TabIndex = 7;
			this.label4.Text = "快捷键：";
			// 
			// txtShortCut
			// 
			this.txtShortCut.Location = new System.Drawing.Point(90, 96);
			this.txtShortCut.Name = "txtShortCut";
			this.txtShortCut.Size = new System.Drawing.Size(220, 21);
			this.txtShortCut.TabIndex = 8;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 127);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 12);
			this.label5.TabIndex = 9;
			this.label5.Text = "显示方式：";
			// 
			// cbShowType
			// 
			this.cbShowType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbShowType.FormattingEnabled = true;
			this.cbShowType.Items.AddRange(new object[] {
            "视图",
            "对话框"});
			this.cbShowType.Location = new System.Drawing.Point(90, 124);
			this.cbShowType.Name = "cbShowType";
			this.cbShowType.Size = new System.Drawing.Size(220, 20);
			this.cbShowType.TabIndex = 10;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 155);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(65, 12);
			this.label6.TabIndex = 11;
			this.label6.Text = "窗体文件：";
			// 
			// lblFormFile
			// 
			this.lblFormFile.AutoSize = true;
			this.lblFormFile.Location = new System.Drawing.Point(90, 155);
			this.lblFormFile.Name = "lblFormFile";
			this.lblFormFile.Size = new System.Drawing.Size(0, 12);
			this.lblFormFile.TabIndex = 12;
			// 
			// chkIsAutoLoad
			// 
			this.chkIsAutoLoad.AutoSize = true;
			this.chkIsAutoLoad.Location = new System.Drawing.Point(90, 180);
			this.chkIsAutoLoad.Name = "chkIsAutoLoad";
			this.chkIsAutoLoad.Size = new System.Drawing.Size(72, 16);
			this.chkIsAutoLoad.TabIndex = 13;
			this.chkIsAutoLoad.Text = "自动加载";
			this.chkIsAutoLoad.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(154, 210);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 14;
			this.btnOK.Text = "确定";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(235, 210);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FrmRunConfigMenuItem
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 245);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblParentText);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtNodeText);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtNodeImg);
			this.Controls.Add(this.btnSelectImg);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtShortCut);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.cbShowType);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.lblFormFile);
			this.Controls.Add(this.chkIsAutoLoad);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmRunConfigMenuItem";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
