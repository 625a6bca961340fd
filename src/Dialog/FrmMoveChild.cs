/*
 * Dialog that lists candidate parent nodes by their Text; after OK the caller reads CurrentNode,
 * which starts on the first node.
 */
using System;
using System.Windows.Forms;

namespace Zenrolor.Gui.Run.Dialog
{
	/// <summary>
	/// 下移一级: chooses the sibling that becomes the node's new parent.
	/// </summary>
	public class FrmMoveChild : Form
	{
		private ListBox lbNodes;
		private Button btnOK;
		private Button btnCancel;

		public FrmMoveChild(TreeNode[] nodes)
		{
			InitializeComponent();
			lbNodes.Items.AddRange(nodes);
			// Needs at least one node, since index 0 must exist.
			lbNodes.SelectedIndex = 0;
		}

		/// <summary>
		/// 选中的新父节点
		/// </summary>
		public TreeNode CurrentNode
		{
			get { return lbNodes.SelectedItem as TreeNode; }
		}

		#region "Visual controls design"
		private void InitializeComponent()
		{
			this.lbNodes = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbNodes
			// 
			this.lbNodes.DisplayMember = "Text";
			this.lbNodes.FormattingEnabled = true;
			this.lbNodes.ItemHeight = 12;
			this.lbNodes.Location = new System.Drawing.Point(12, 12);
			this.lbNodes.Name = "lbNodes";
			this.lbNodes.Size = new System.Drawing.Size(260, 196);
			this.lbNodes.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 220);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "确定";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 220);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FrmMoveChild
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 255);
			this.Controls.Add(this.lbNodes);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmMoveChild";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "选择新的父节点";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
