/*
 * Provides a workbench view for editing the application's main menu and main toolbar. The menu is
 * edited as a TreeView whose nodes carry RunConfigMenuItem tags, and the toolbar as a ListBox of
 * such items. Both start from saved configuration files when those exist, and otherwise from the
 * workbench's freshly created menu and toolbar. Form entries scanned from a project can be moved
 * into the tree, and tree nodes can be dragged onto the toolbar list. Save buttons serialize the
 * tree (wrapped under one unnamed root node) or the item list to the paths AppConfigHandler gives;
 * Apply buttons close open views and hand the same data to AppConfigHandler to rebuild the live
 * menu or toolbar.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Zenrolor.Basic;
using Zenrolor.PlugIn.View;
using Zenrolor.Gui.Workbench;
using Zenrolor.Gui.Run.Global;
using Zenrolor.Gui.Run.Dialog;
using ICSharpCode.Core;

namespace Zenrolor.Gui.Run.ViewContent
{
	/// <summary>
	/// Hosted as a DefaultViewContent. All editing state lives in the tree and the toolbar list,
	/// which act as the working copy until a save or apply handler copies them out.
	/// </summary>
	public class FrmSysConfig : DefaultViewContent
	{
		/// <summary>
		/// Project folder scanned by btnScan_Click, resolved against the startup folder and
		/// evaluated once when the view is constructed. Path.Combine returns MCProjectPath
		/// unchanged if it is already rooted.
		/// </summary>
		string _projectPath = System.IO.Path.Combine(Application.StartupPath, AppConfigHandler.Instance.MCProjectPath);
		/// <summary>
		/// Caption used for the message boxes of this view, except the duplicate warning shown on
		/// toolbar drops.
		/// </summary>
		private string caption = StringParser.Parse(ResourceService.GetString("Zenrolor_Dialog_Caption"));
        /// <summary>
        /// Placeholder shown in lblCurrentNode while no tree node is selected; LoadSystemMenu,
        /// AfterSelect and Leave put it back.
        /// </summary>
        private string lblCurrentNodeText = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_lblCurrentNode_Text"));
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Label lblCurrentNode;
        private Label label1;
        private Button btnScan;
        private Panel panel3;
        private Button btnSetOrginal;
        private Button btnLoadConfig;
        private Button btnApply;
        private Button btnSave;
        private GroupBox gbToolStrip;
        private ListBox lbToolStrip;
        private Panel panel2;
        private GroupBox gbProject;
        private ListBox lbFormList;
        private Panel panel6;
        private Panel panel5;
        private Button btnMoveSelect;
        private Button btnMoveAll;
        private GroupBox gbMenuStrip;
        private TreeView tvMenuList;
        private Panel panel4;
        private Button btnExpandAll;
        private Button btnAddTop;
        private Button btnDelete;
        private Button btnModify;
        private Button btnAdd;
        private Button btnMoveChild;
        private Button btnMoveParent;
        private Button btnMoveDown;
        private Button btnMoveUp;
        private Button btnAddSepTool;
        private Button btnDeleteTool;
        private Button btnMoveDownTool;
        private Button btnMoveUpTool;
        private Button btnApplyTool;
        private Button btnSaveTool;
        private Button btnLoadConfigTool;
        private Button btnSetOrginalTool;

        /// <summary>
        /// Only builds the controls. Localized texts and the menu and toolbar contents are filled
        /// in later by the Load handler.
        /// </summary>
        public FrmSysConfig()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Replaces the designer's built-in captions with resource strings run through
		/// StringParser, so the designer texts are visible only until Load runs.
		/// </summary>
		private void InitUI()
		{
            this.Text = StringParser.Parse(ResourceService.GetString("Zenrolor_MainMenu_SysConfig"));

			//初始化菜单和按钮名称...
            btnScan.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnScan_Text"));

            btnAddTop.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnAddTop_Text"));
            btnAdd.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnAdd_Text"));
            btnModify.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnModify_Text"));
            btnDelete.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnDelete_Text"));
            btnMoveUp.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnMoveUp_Text"));
            btnMoveDown.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnMoveDown_Text"));
            btnMoveParent.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnMoveParent_Text"));
            btnMoveChild.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnMoveChild_Text"));
            btnExpandAll.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnExpandAll_Text"));

            btnMoveUpTool.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnMoveUpTool_Text"));
            btnMoveDownTool.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnMoveDownTool_Text"));
            btnDeleteTool.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnDeleteTool_Text"));
            btnAddSepTool.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnAddSepTool_Text"));

            // The bottom panel holds two sets of four buttons: these four act on the menu tree,
            // and the next four act on the toolbar list.
            btnSetOrginal.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnSetOrginal_Text"));
            btnLoadConfig.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnLoadConfig_Text"));
            btnSave.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnSave_Text"));
            btnApply.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnApply_Text"));

            btnSetOrginalTool.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnSetOrginalTool_Text"));
            btnLoadConfigTool.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnLoadConfigTool_Text"));
            btnSaveTool.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnSaveTool_Text"));
            btnApplyTool.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_btnApplyTool_Text"));

            gbProject.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_gbProject_Text"));
            gbMenuStrip.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_gbMenuStrip_Text"));
            gbToolStrip.Text = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_gbToolStrip_Text"));
		}
		
        /// <summary>
        /// 在视图中读取原始菜单...
        /// </summary>
        private void LoadSystemOriginalMenu()
        {
            //加载原始菜单
            ((DefaultWorkbench)WorkbenchSingleton.Workbench).CreateMainMenu();

            //显示原始菜单
            if (WorkbenchSingleton.Workbench.TopMenu != null)
            {
                // The tree is cleared only when TopMenu exists; a null menu leaves whatever the
                // tree already showed.
                tvMenuList.Nodes.Clear();

                foreach (ToolStripMenuItem item in WorkbenchSingleton.Workbench.TopMenu.Items)
                {
                    // The loop casts every top-level entry of Items to ToolStripMenuItem and lets
                    // AppConfigHandler turn it into a node.
                    tvMenuList.Nodes.Add(AppConfigHandler.Instance.ConvertToolStripItemToTreeNode(item));
                }

                // Expanded so that every converted subtree is visible at once.
                tvMenuList.ExpandAll();
            }
        }

        /// <summary>
        /// 在视图中读取原始工具栏...
        /// </summary>
        private void LoadSystemOriginalToolStrip()
        {
            //加载原始工具栏
            ((DefaultWorkbench)WorkbenchSingleton.Workbench).CreateMainToolStrip();

            //显示原始工具栏
            if (WorkbenchSingleton.Workbench.ToolStrip != null)
            {
                // Cleared only when the workbench toolbar exists; otherwise the list keeps its
                // current entries.
                lbToolStrip.Items.Clear();

                foreach (ToolStripItem tsi in WorkbenchSingleton.Workbench.ToolStrip.Items)
                {
                    // Only the Tag of the converted node is kept. The save and apply handlers
                    // later read list entries with as RunConfigMenuItem.
                    lbToolStrip.Items.Add(AppConfigHandler.Instance.ConvertToolStripItemToTreeNode(tsi).Tag);
                }
            }
        }

        /// <summary>
        /// 读取系统菜单...
        /// </summary>
        private void LoadSystemMenu()
        {
            // Resets the label because the tree is about to be emptied, so no node stays selected.
            this.lblCurrentNode.Text = lblCurrentNodeText;
            tvMenuList.Nodes.Clear();
            // A saved configuration takes precedence. The original workbench menu is used only
            // when the file is missing; if the file deserializes to something other than a
            // TreeNode, the tree stays empty.
            if (File.Exists(AppConfigHandler.Instance.MenuConfig))
            {
                // The file holds one wrapper node written by btnSave_Click, and its children are
                // the actual top-level menu entries.
                TreeNode node = AppConfigHandler.Instance.DeserializeObject(AppConfigHandler.Instance.MenuConfig) as TreeNode;
                if (node != null)
                {
                    foreach (TreeNode item in node.Nodes)
                    {
                        tvMenuList.Nodes.Add(item);
                    }
                }
            }
            else //如果配置文件不存在，则显示原始系统菜单...
            {
                LoadSystemOriginalMenu();
            }

            // Runs on both paths, so the tree is always fully expanded after loading.
            tvMenuList.ExpandAll();
        }

        /// <summary>
        /// 读取系统工具栏...
        /// </summary>
        private void LoadSystemToolStrip()
        {
            // Unlike LoadSystemMenu, the list is cleared before the file check; the fallback path
            // clears it again only if the workbench toolbar exists.
            lbToolStrip.Items.Clear();

            if (File.Exists(AppConfigHandler.Instance.ToolStripConfig))
            {
                object o = AppConfigHandler.Instance.DeserializeObject(AppConfigHandler.Instance.ToolStripConfig);
                if (o != null)
                {
                    // The file is expected to hold the List<RunConfigMenuItem> that
                    // btnSaveTool_Click writes.
                    List<RunConfigMenuItem> items = o as List<RunConfigMenuItem>;
                    foreach (RunConfigMenuItem item in items)
                    {
                        lbToolStrip.Items.Add(item);
                    }
                }
            }
            else //如果配置文件不存在，则显示原始系统工具栏...
            {
                LoadSystemOriginalToolStrip();
            }
        }
        #region event
        /// <summary>
        /// Order matters: localized texts are set first, then the menu tree is filled, then the
        /// toolbar list.
        /// </summary>
        private void FrmSysConfig_Load(object sender, EventArgs e)
        {
            InitUI();

            LoadSystemMenu();
            LoadSystemToolStrip();
        }

        /// <summary>
        /// Re-expands the tree each time the view becomes active.
        /// </summary>
        private void FrmSysConfig_Activated(object sender, EventArgs e)
        {
            tvMenuList.ExpandAll();
        }

        /// <summary>
        /// Replaces the project entry list with the RunConfigMenuItem objects read from the project
        /// at _projectPath. Results of an earlier scan are dropped.
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            List<RunConfigMenuItem> items = XmlHandler.GetProjectFormMenus(_projectPath);

            lbFormList.Items.Clear();
            foreach (RunConfigMenuItem item in items)
            {
                lbFormList.Items.Add(item);
            }
        }

        /// <summary>
        /// Copies every entry into an array and hands it to MoveMenuToTree. lbFormList itself is
        /// left unchanged, so entries can be moved again, in which case they are reported as
        /// duplicates.
        /// </summary>
        private void btnMoveAll_Click(object sender, EventArgs e)
        {
            object[] items = new object[lbFormList.Items.Count];
            lbFormList.Items.CopyTo(items, 0);
            MoveMenuToTree(items);
        }

        /// <summary>
        /// Same as btnMoveAll_Click, but only for the selected entries. With nothing selected the
        /// array is empty, and MoveMenuToTree only expands the tree.
        /// </summary>
        private void btnMoveSelect_Click(object sender, EventArgs e)
        {
            object[] items = new object[lbFormList.SelectedItems.Count];
            lbFormList.SelectedItems.CopyTo(items, 0);
            MoveMenuToTree(items);
        }

        /// <summary>
        /// Adds one node per item, either under the currently selected node or as top-level nodes
        /// when nothing is selected. An item is skipped when a node whose Name equals its ID
        /// already exists. The texts of all skipped items are gathered into one comma-separated
        /// list and reported in a single message.
        /// </summary>
        private void MoveMenuToTree(object[] items)
        {
            StringBuilder sb = new StringBuilder();
            // Read once before the loop, so all new nodes share the same parent.
            TreeNode selectNode = tvMenuList.SelectedNode;
            TreeNode newNode = null;
            foreach (RunConfigMenuItem item in items)
            {
                if (TreeViewHelper.GetFirstNodeByNodeName(tvMenuList, item.ID) == null)
                {
                    newNode = new TreeNode();
                    // The node's Name carries the item ID, which lets the lookup above recognise
                    // this entry on later moves.
                    newNode.Name = item.ID;
                    newNode.Text = item.Text;
                    newNode.Tag = item;
                    // The entry's form text is shown as the node's tooltip.
                    newNode.ToolTipText = item.FormText;
                    if (selectNode == null)
                    {
                        tvMenuList.Nodes.Add(newNode);
                    }
                    else
                    {
                        selectNode.Nodes.Add(newNode);
                    }
                }
                else
                {
                    // A comma goes only between texts: skipping items with texts A and B yields
                    // "A,B".
                    if (string.IsNullOrEmpty(sb.ToString()))
                    {
                        sb.Append(item.Text);
                    }
                    else
                    {
                        sb.Append(",");
                        sb.Append(item.Text);
                    }
                }
            }
            tvMenuList.ExpandAll();
            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                // The resource string is a format pattern that receives the joined list as its
                // first argument.
                string msg = string.Format(StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_MoveMenuToTree")), sb.ToString());

                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Creates a new top-level entry from the dialog's text and image. Cancelling leaves the
        /// tree untouched.
        /// </summary>
        private void btnAddTop_Click(object sender, EventArgs e)
        {
            FrmRunConfigMenuItem frm = new FrmRunConfigMenuItem();
            DialogResult diaRst = frm.ShowDialog(this);
            if (diaRst == DialogResult.OK)
            {
                RunConfigMenuItem item = new RunConfigMenuItem();
                // A fresh GUID gives the entry a unique ID. Unlike MoveMenuToTree, the node's Name
                // stays empty, and only the Tag carries the ID.
                item.ID = Guid.NewGuid().ToString();
                item.Text = frm.NodeText;
                item.ICON = frm.NodeImg;
                // IsSystem false lets btnDelete_Click remove the node later.
                item.IsSystem = false;

                TreeNode node = new TreeNode();
                node.Text = item.Text;
                node.Tag = item;

                tvMenuList.Nodes.Add(node);
                tvMenuList.ExpandAll();
            }
        }

        /// <summary>
        /// Requires a selected node to act as parent. The new child is built the same way as in
        /// btnAddTop_Click, and the parent is expanded to show it.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            TreeNode parentNode = tvMenuList.SelectedNode;
            if (parentNode == null)
            {
                string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_btnAdd"));

                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The dialog receives the parent's text and an empty text for the new node.
            FrmRunConfigMenuItem frm = new FrmRunConfigMenuItem(0, parentNode.Text, string.Empty);
            DialogResult diaRst = frm.ShowDialog(this);
            if (diaRst == DialogResult.OK) 
            {
                RunConfigMenuItem item = new RunConfigMenuItem();
                item.ID = Guid.NewGuid().ToString();
                item.Text = frm.NodeText;
                item.ICON = frm.NodeImg;
                item.IsSystem = false;

                TreeNode node = new TreeNode();
                node.Text = item.Text;
                node.Tag = item;

                parentNode.Nodes.Add(node);
                parentNode.ExpandAll();                
            }
        }

        /// <summary>
        /// Edits the selected node through the dialog, which is prefilled from the node's
        /// RunConfigMenuItem tag. For a top-level node, a resource placeholder is shown instead of
        /// a parent text.
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            TreeNode selectNode = tvMenuList.SelectedNode;
            if (selectNode == null)
            {
                string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_btnModify"));

                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string parentText;
            if (selectNode.Parent != null)
            {
                parentText = selectNode.Parent.Text;
            }
            else
            {
                parentText = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_parentText"));
            }
            // The dialog is prefilled with the tag's ShortCut, ShowType, FormFile and IsAutoLoad
            // values.
            FrmRunConfigMenuItem frm = new FrmRunConfigMenuItem(1, parentText, selectNode.Text, (selectNode.Tag as RunConfigMenuItem).ShortCut, (selectNode.Tag as RunConfigMenuItem).ShowType, (selectNode.Tag as RunConfigMenuItem).FormFile, (selectNode.Tag as RunConfigMenuItem).IsAutoLoad);
            DialogResult diaRst = frm.ShowDialog(this);
            if (diaRst == DialogResult.OK)
            {
                // The node text changes even when the tag is not a RunConfigMenuItem; only the tag
                // fields are guarded by the null check.
                selectNode.Text = frm.NodeText;
                RunConfigMenuItem item = selectNode.Tag as RunConfigMenuItem;
                if (item != null)
                {
                    item.Text = selectNode.Text;
                    // The icon is replaced only when the dialog returns a path to an existing
                    // file; otherwise the current image is kept. The image is copied so that the
                    // icon file is not left open.
                    if (!string.IsNullOrEmpty(frm.NodeImg) && File.Exists(frm.NodeImg))
                    {
                        using (Image img = Image.FromFile(frm.NodeImg))
                        {
                            item.Img = new Bitmap(img);
                        }
                    }
                    // The dialog's ShowType value is cast to FormShowType.
                    item.ShowType = (FormShowType)frm.ShowType;
                    item.ShortCut = frm.ShortCut;
                    item.IsAutoLoad = frm.IsAutoLoad;

                    selectNode.Tag = item;
                }
                // Refreshes the label, since changing a node's text does not raise AfterSelect.
                this.lblCurrentNode.Text = selectNode.Text;
            }
        }

        /// <summary>
        /// Deletes the selected node, together with its whole subtree, after a Yes/No confirmation.
        /// Nodes marked IsSystem are refused with a warning. Nodes whose Tag is not a
        /// RunConfigMenuItem are left in place without any message.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            TreeNode selectNode = tvMenuList.SelectedNode;
            if (selectNode == null)
            {
                string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_btnDelete1"));
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            RunConfigMenuItem item = selectNode.Tag as RunConfigMenuItem;
            if (item != null)
            {
                if (item.IsSystem)
                {
                    string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_btnDelete2"));
                    MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_Delete"));
                    DialogResult diaRst = MessageBox.Show(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (diaRst == DialogResult.Yes)
                    {
                        // Removal goes through the owning collection: the parent's Nodes for a
                        // child node, or the tree's Nodes for a top-level node.
                        if (selectNode.Parent != null)
                        {
                            selectNode.Parent.Nodes.Remove(selectNode);
                        }
                        else
                        {
                            tvMenuList.Nodes.Remove(selectNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 上移...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            // Swaps the selected node with its previous sibling on the same level.
            TreeNode selectNode = tvMenuList.SelectedNode;
            if (selectNode == null)
            {
                string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_Move"));
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // PrevNode is null for the first sibling, which cannot move up.
            TreeNode prevNode = selectNode.PrevNode;
            if (prevNode == null)
            {
                string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_btnMoveUp"));
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (selectNode.Parent != null)
            {
                selectNode.Parent.Nodes.Remove(selectNode);
                // prevNode keeps its index when a later sibling is removed, so inserting at that
                // index puts selectNode in front of it. For example, siblings A,B,C with C
                // selected become A,C,B.
                prevNode.Parent.Nodes.Insert(prevNode.Index, selectNode);
            }
            else
            {
                tvMenuList.Nodes.Remove(selectNode);
                tvMenuList.Nodes.Insert(prevNode.Index, selectNode);
            }
            tvMenuList.ExpandAll();
            // Reselects and focuses the moved node, so repeated clicks keep moving the same node.
            tvMenuList.SelectedNode = selectNode;
            tvMenuList.Focus();
        }
        /// <summary>
        /// 下移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            // Moves the selected node down by moving its next sibling in front of it. The selected
            // node itself never leaves the tree.
            TreeNode selectNode = tvMenuList.SelectedNode;
            if (selectNode == null)
            {
                string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_Move"));
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            TreeNode nextNode = selectNode.NextNode;
            if (nextNode == null)
            {
                string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_btnMoveDown"));
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (selectNode.Parent != null)
            {
                TreeNode pnode = selectNode.Parent;
                pnode.Nodes.Remove(nextNode);
                // For siblings A,B,C with A selected: B is removed, leaving A at index 0, then B
                // is inserted at index 0, giving B,A,C.
                pnode.Nodes.Insert(selectNode.Index, nextNode);
            }
            else
            {
                tvMenuList.Nodes.Remove(nextNode);
                tvMenuList.Nodes.Insert(selectNode.Index, nextNode);
            }
            tvMenuList.ExpandAll();
            tvMenuList.SelectedNode = selectNode;
            tvMenuList.Focus();
        }

        /// <summary>
        /// Promotes the selected node one level. It is removed from its parent and appended as the
        /// last child of the grandparent, or as the last top-level node when the parent is
        /// top-level. It does not land next to its former parent.
        /// </summary>
        private void btnMoveParent_Click(object sender, EventArgs e)
        {
            // Read up front, but shown only when the node is already top-level.
            string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_btnMoveParent"));
            TreeNode selectNode = tvMenuList.SelectedNode;
            if (selectNode == null)
            {
                string msgBack = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_Move"));
                MessageBox.Show(msgBack, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (selectNode.Parent == null)
            {
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            TreeNode pNode = selectNode.Parent;
            pNode.Nodes.Remove(selectNode);

            if (pNode.Parent != null)
            {
                pNode.Parent.Nodes.Add(selectNode);
            }
            else
            {
                tvMenuList.Nodes.Add(selectNode);
            }
        }

        /// <summary>
        /// 下移一级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoveChild_Click(object sender, EventArgs e)
        {
            // Demotes the selected node. FrmMoveChild lists the node's siblings, and the node
            // becomes the last child of the sibling chosen there.
            string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_btnMoveChild"));
            TreeNode selectNode = tvMenuList.SelectedNode;
            if (selectNode == null)
            {
                string msgBack = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_Move"));
                MessageBox.Show(msgBack, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Both branches build the same sibling array, taken either from the parent's children
            // or from the top-level nodes.
            TreeNode[] treeNodeArray = null;
            int j = 0;
            if (selectNode.Parent != null)
            {
                TreeNode pNode = selectNode.Parent;
                // The size is Count - 1 because the selected node itself is left out. Since the
                // selected node is one of these nodes, Count is at least 1.
                treeNodeArray = new TreeNode[pNode.Nodes.Count - 1];
                foreach (TreeNode node in pNode.Nodes)
                {
                    if (node != selectNode)
                    {
                        treeNodeArray[j] = node;
                        j += 1;
                    }
                }
                // With no siblings there is no possible new parent, so a warning is shown instead.
                if (treeNodeArray.Length == 0)
                {
                    MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                FrmMoveChild frmMoveChild = new FrmMoveChild(treeNodeArray);
                DialogResult diaRst = frmMoveChild.ShowDialog(this);
                if (diaRst == DialogResult.OK)
                {
                    // The node is detached only after OK, so cancelling the dialog changes
                    // nothing.
                    pNode.Nodes.Remove(selectNode);
                    // CurrentNode is the sibling chosen in the dialog.
                    TreeNode newParent = frmMoveChild.CurrentNode;
                    newParent.Nodes.Add(selectNode);
                }
            }
            else
            {
                int i = 0;
                treeNodeArray = new TreeNode[tvMenuList.Nodes.Count - 1];
                foreach (TreeNode node in tvMenuList.Nodes)
                {
                    if (node != selectNode)
                    {
                        treeNodeArray[i] = node;
                        i += 1;
                    }
                }
                if (treeNodeArray.Length == 0)
                {
                    MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                FrmMoveChild frmMoveChild = new FrmMoveChild(treeNodeArray);
                DialogResult diaRst = frmMoveChild.ShowDialog(this);
                if (diaRst == DialogResult.OK)
                {
                    tvMenuList.Nodes.Remove(selectNode);
                    TreeNode newParent = frmMoveChild.CurrentNode;
                    newParent.Nodes.Add(selectNode);
                }
            }
        }

        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            tvMenuList.ExpandAll();
        }

        /// <summary>
        /// Mirrors the selected node's text in lblCurrentNode, or shows the placeholder when no
        /// node is given.
        /// </summary>
        private void tvMenuList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                this.lblCurrentNode.Text = e.Node.Text;
            }
            else
            {
                this.lblCurrentNode.Text = lblCurrentNodeText;
            }
        }

        /// <summary>
        /// Repeats the AfterSelect update when the tree loses focus.
        /// </summary>
        private void tvMenuList_Leave(object sender, EventArgs e)
        {
            TreeNode selectNode = tvMenuList.SelectedNode;
            if (selectNode != null)
            {
                this.lblCurrentNode.Text = selectNode.Text;
            }
            else
            {
                this.lblCurrentNode.Text = lblCurrentNodeText;
            }
        }

        /// <summary>
        /// Discards the edits in the tree and shows the workbench's freshly created menu; the saved
        /// file is not touched.
        /// </summary>
        private void btnSetOrginal_Click(object sender, EventArgs e)
        {
            LoadSystemOriginalMenu();
        }

        /// <summary>
        /// Reloads the tree from the saved menu file. Unlike LoadSystemMenu, there is no fallback
        /// to the original menu, and a missing file leaves the tree as it is.
        /// </summary>
        private void btnLoadConfig_Click(object sender, EventArgs e)
        {
            if (File.Exists(AppConfigHandler.Instance.MenuConfig))
            {
                tvMenuList.Nodes.Clear();
                TreeNode node = AppConfigHandler.Instance.DeserializeObject(AppConfigHandler.Instance.MenuConfig) as TreeNode;
                if (node != null)
                {
                    foreach (TreeNode item in node.Nodes)
                    {
                        tvMenuList.Nodes.Add(item);
                    }
                }
            }
			else
			{
				string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_btnLoadConfig"));
				MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Creates the folder of the menu file first, so that SerializeObject has a place to
            // write.
            DirectoryInfo di = new DirectoryInfo(Path.GetDirectoryName(AppConfigHandler.Instance.MenuConfig));
            if (!di.Exists)
            {
                di.Create();
            }
            // Unnamed wrapper node: the file holds a single root whose children are the top-level
            // entries, which is the shape LoadSystemMenu and btnLoadConfig_Click unpack.
            TreeNode configNode = new TreeNode();
            foreach (TreeNode node in tvMenuList.Nodes)
            {
                // A TreeNode can belong to only one collection, so the displayed nodes are cloned
                // rather than moved into the wrapper. Clone copies each subtree.
                configNode.Nodes.Add(node.Clone() as TreeNode);
            }
            AppConfigHandler.Instance.SerializeObject(configNode, AppConfigHandler.Instance.MenuConfig);
        }

        /// <summary>
        /// Rebuilds the live workbench menu from the tree without saving it.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Open views are closed before the menu is rebuilt.
            WorkbenchSingleton.Workbench.CloseAllKeysView();
            // Same wrapper shape as in btnSave_Click, built from clones so that the displayed tree
            // stays intact.
            TreeNode originalNode = new TreeNode();

            foreach (TreeNode node in tvMenuList.Nodes)
            {
                originalNode.Nodes.Add(node.Clone() as TreeNode);
            }

            //先初始化主菜单...
            ((DefaultWorkbench)WorkbenchSingleton.Workbench).CreateMainMenu();
            // Called after CreateMainMenu, so the rebuild starts from a freshly created TopMenu.
            // The wrapper node is passed for both node arguments.
            AppConfigHandler.Instance.ReBuilderMenu(WorkbenchSingleton.Workbench.TopMenu, originalNode, originalNode);
        }

        #region Tree拖拉处理
        /// <summary>
        /// Starts a copy drag with the dragged TreeNode as its data; lbToolStrip_DragDrop reads it
        /// back by type.
        /// </summary>
        private void tvMenuList_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Item != null)
                DoDragDrop(e.Item, DragDropEffects.Copy);
        }

        /// <summary>
        /// Shows the copy cursor while something is dragged over the tree.
        /// </summary>
        private void tvMenuList_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data != null)
                e.Effect = DragDropEffects.Copy;
        }

        #endregion

        #region 工具栏处理
        /// <summary>
        /// Accepts any incoming data as a copy. The drop handler then ignores anything that is not
        /// a TreeNode.
        /// </summary>
        private void lbToolStrip_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data != null)
                e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Adds the dragged node's tag to the toolbar list unless an entry with the same ID is
        /// already there. In that case a message is shown and nothing is added. The ID check reads
        /// the dropped node's tag as a RunConfigMenuItem.
        /// </summary>
        private void lbToolStrip_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode selectedTreeNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;

            if (selectedTreeNode != null)
            {
                foreach (object o in this.lbToolStrip.Items)
                {
                    RunConfigMenuItem item = o as RunConfigMenuItem;
                    RunConfigMenuItem sel = selectedTreeNode.Tag as RunConfigMenuItem;
                    if (item != null && item.ID == sel.ID)
                    {
                        MessageBox.Show("工具栏中已存在此项!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                // The tag object itself is added, not a copy, so later edits made through
                // btnModify_Click change this same object.
                this.lbToolStrip.Items.Add(selectedTreeNode.Tag);
            }
        }

        /// <summary>
        /// Moves the selected toolbar entry one place up and keeps it selected. Index -1 (no
        /// selection) and index 0 are rejected first.
        /// </summary>
        private void btnMoveUpTool_Click(object sender, EventArgs e)
        {
            if (this.lbToolStrip.SelectedIndex == -1)
            {
                string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_Move"));
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (this.lbToolStrip.SelectedIndex == 0)
            {
                string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_btnMoveUp"));
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int curIndex = this.lbToolStrip.SelectedIndex - 1;

            object curItem = this.lbToolStrip.SelectedItem;

            // Remove followed by Insert: for A,B,C,D with D selected (index 3), curIndex is 2 and
            // the result is A,B,D,C.
            this.lbToolStrip.Items.Remove(curItem);
            this.lbToolStrip.Items.Insert(curIndex, curItem);
            this.lbToolStrip.SelectedIndex = curIndex;
        }

        /// <summary>
        /// Mirror of btnMoveUpTool_Click; the last index is rejected instead of index 0.
        /// </summary>
        private void btnMoveDownTool_Click(object sender, EventArgs e)
        {
            if (this.lbToolStrip.SelectedIndex == -1)
            {
                string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_Move"));
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (this.lbToolStrip.SelectedIndex == this.lbToolStrip.Items.Count - 1)
            {
                string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_btnMoveDown"));
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int curIndex = this.lbToolStrip.SelectedIndex + 1;

            object curItem = this.lbToolStrip.SelectedItem;

            // After the removal, inserting at index + 1 puts the entry past its old follower:
            // A,B,C,D with B selected (index 1) becomes A,C,B,D.
            this.lbToolStrip.Items.Remove(curItem);
            this.lbToolStrip.Items.Insert(curIndex, curItem);
            this.lbToolStrip.SelectedIndex = curIndex;
        }

        /// <summary>
        /// Removes the selected toolbar entry after a Yes/No confirmation. Answering No returns
        /// before anything changes.
        /// </summary>
        private void btnDeleteTool_Click(object sender, EventArgs e)
        {
            if (this.lbToolStrip.SelectedIndex == -1)
            {
                string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_btnDelete1"));
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string msgConfirm = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_Delete"));
            DialogResult dr = MessageBox.Show(msgConfirm, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr != DialogResult.Yes)
            {
                return;
            }

            object curItem = this.lbToolStrip.SelectedItem;

            this.lbToolStrip.Items.Remove(curItem);
        }

        /// <summary>
        /// Appends a separator entry with Text "-" and a fresh GUID; no icon or other fields are
        /// set. It always goes at the end, and the move buttons position it.
        /// </summary>
        private void btnAddSepTool_Click(object sender, EventArgs e)
        {
            RunConfigMenuItem item = new RunConfigMenuItem();
            item.ID = Guid.NewGuid().ToString();
            item.Text = "-";
            this.lbToolStrip.Items.Add(item);
        }

        /// <summary>
        /// Replaces the list with the workbench's freshly created toolbar; the saved file is not
        /// touched.
        /// </summary>
        private void btnSetOrginalTool_Click(object sender, EventArgs e)
        {
            LoadSystemOriginalToolStrip();
        }

        /// <summary>
        /// Like btnLoadConfig_Click, but for the toolbar list: it reloads from the file, or shows a
        /// message and changes nothing when the file is missing.
        /// </summary>
        private void btnLoadConfigTool_Click(object sender, EventArgs e)
        {
            if (File.Exists(AppConfigHandler.Instance.ToolStripConfig))
            {
                this.lbToolStrip.Items.Clear();
                object o = AppConfigHandler.Instance.DeserializeObject(AppConfigHandler.Instance.ToolStripConfig);
                if (o != null)
                {
                    List<RunConfigMenuItem> items = o as List<RunConfigMenuItem>;
                    foreach (RunConfigMenuItem item in items)
                    {
                        this.lbToolStrip.Items.Add(item);
                    }
                }
            }
            else
            {
                string msg = StringParser.Parse(ResourceService.GetString("ViewContent_FrmSysConfig_Msg_btnLoadConfig"));
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Writes the list as a List&lt;RunConfigMenuItem&gt;, the type LoadSystemToolStrip
        /// expects, after creating the folder. The as cast turns any other kind of item into a null
        /// entry.
        /// </summary>
        private void btnSaveTool_Click(object sender, EventArgs e)
        {
            DirectoryInfo di = new DirectoryInfo(Path.GetDirectoryName(AppConfigHandler.Instance.ToolStripConfig));
            if (!di.Exists)
            {
                di.Create();
            }
            List<RunConfigMenuItem> items = new List<RunConfigMenuItem>();
            foreach (object o in this.lbToolStrip.Items)
            {
                items.Add(o as RunConfigMenuItem);
            }
            AppConfigHandler.Instance.SerializeObject(items, AppConfigHandler.Instance.ToolStripConfig);
        }

        /// <summary>
        /// Closes open views, then rebuilds the live toolbar in the current list order, passing
        /// TopMenu as well. Nothing is saved.
        /// </summary>
        private void btnApplyTool_Click(object sender, EventArgs e)
        {
            WorkbenchSingleton.Workbench.CloseAllKeysView();
            List<RunConfigMenuItem> items = new List<RunConfigMenuItem>();

            foreach (object o in this.lbToolStrip.Items)
            {
                items.Add(o as RunConfigMenuItem);
            }
            AppConfigHandler.Instance.ReBuilderToolStrip(WorkbenchSingleton.Workbench.ToolStrip, WorkbenchSingleton.Workbench.TopMenu, items);
        }
        #endregion
        #endregion
        #region "Visual controls design"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only on the Dispose path (disposing true), and only
            // when the container is not null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCurrentNode = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnScan = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnApplyTool = new System.Windows.Forms.Button();
            this.btnSaveTool = new System.Windows.Forms.Button();
            this.btnLoadConfigTool = new System.Windows.Forms.Button();
            this.btnSetOrginalTool = new System.Windows.Forms.Button();
            this.btnSetOrginal = new System.Windows.Forms.Button();
            this.btnLoadConfig = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.gbToolStrip = new System.Windows.Forms.GroupBox();
            this.lbToolStrip = new System.Windows.Forms.ListBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAddSepTool = new System.Windows.Forms.Button();
            this.btnDeleteTool = new System.Windows.Forms.Button();
            this.btnMoveDownTool = new System.Windows.Forms.Button();
            this.btnMoveUpTool = new System.Windows.Forms.Button();
            this.gbProject = new System.Windows.Forms.GroupBox();
            this.lbFormList = new System.Windows.Forms.ListBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnMoveSelect = new System.Windows.Forms.Button();
            this.btnMoveAll = new System.Windows.Forms.Button();
            this.gbMenuStrip = new System.Windows.Forms.GroupBox();
            this.tvMenuList = new System.Windows.Forms.TreeView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnExpandAll = new System.Windows.Forms.Button();
            this.btnAddTop = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnMoveChild = new System.Windows.Forms.Button();
            this.btnMoveParent = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.gbToolStrip.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbProject.SuspendLayout();
            this.panel5.SuspendLayout();
            this.gbMenuStrip.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblCurrentNode);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnScan);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.MinimumSize = new System.Drawing.Size(982, 52);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(982, 52);
            this.panel1.TabIndex = 9;
            // 
            // lblCurrentNode
            // 
            this.lblCurrentNode.AutoSize = true;
            this.lblCurrentNode.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCurrentNode.Location = new System.Drawing.Point(363, 20);
            this.lblCurrentNode.Name = "lblCurrentNode";
            this.lblCurrentNode.Size = new System.Drawing.Size(0, 12);
            this.lblCurrentNode.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(296, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "当前节点：";
            // 
            // btnScan
            // 
            this.btnScan.Location = new System.Drawing.Point(13, 12);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(207, 29);
            this.btnScan.TabIndex = 0;
            this.btnScan.Text = "扫描工程";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnApplyTool);
            this.panel3.Controls.Add(this.btnSaveTool);
            this.panel3.Controls.Add(this.btnLoadConfigTool);
            this.panel3.Controls.Add(this.btnSetOrginalTool);
            this.panel3.Controls.Add(this.btnSetOrginal);
            this.panel3.Controls.Add(this.btnLoadConfig);
            this.panel3.Controls.Add(this.btnApply);
            this.panel3.Controls.Add(this.btnSave);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 365);
            this.panel3.MinimumSize = new System.Drawing.Size(982, 73);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(982, 73);
            this.panel3.TabIndex = 10;
            // 
            // btnApplyTool
            // 
            this.btnApplyTool.Location = new System.Drawing.Point(875, 19);
            this.btnApplyTool.Name = "btnApplyTool";
            this.btnApplyTool.Size = new System.Drawing.Size(104, 23);
            this.btnApplyTool.TabIndex = 7;
            this.btnApplyTool.Text = "应用工具栏配置";
            this.btnApplyTool.UseVisualStyleBackColor = true;
            this.btnApplyTool.Click += new System.EventHandler(this.btnApplyTool_Click);
            // 
            // btnSaveTool
            // 
            this.btnSaveTool.Location = new System.Drawing.Point(772, 19);
            this.btnSaveTool.Name = "btnSaveTool";
            this.btnSaveTool.Size = new System.Drawing.Size(104, 23);
            this.btnSaveTool.TabIndex = 6;
            this.btnSaveTool.Text = "保存工具栏配置";
            this.btnSaveTool.UseVisualStyleBackColor = true;
            this.btnSaveTool.Click += new System.EventHandler(this.btnSaveTool_Click);
            // 
            // btnLoadConfigTool
            // 
            this.btnLoadConfigTool.Location = new System.Drawing.Point(669, 19);
            this.btnLoadConfigTool.Name = "btnLoadConfigTool";
            this.btnLoadConfigTool.Size = new System.Drawing.Size(104, 23);
            this.btnLoadConfigTool.TabIndex = 5;
            this.btnLoadConfigTool.Text = "读取工具栏配置";
            this.btnLoadConfigTool.UseVisualStyleBackColor = true;
            this.btnLoadConfigTool.Click += new System.EventHandler(this.btnLoadConfigTool_Click);
            // 
            // btnSetOrginalTool
            // 
            this.btnSetOrginalTool.Location = new System.Drawing.Point(566, 19);
            this.btnSetOrginalTool.Name = "btnSetOrginalTool";
            this.btnSetOrginalTool.Size = new System.Drawing.Size(104, 23);
            this.btnSetOrginalTool.TabIndex = 4;
            this.btnSetOrginalTool.Text = "重置原始工具栏";
            this.btnSetOrginalTool.UseVisualStyleBackColor = true;
            this.btnSetOrginalTool.Click += new System.EventHandler(this.btnSetOrginalTool_Click);
            // 
            // btnSetOrginal
            // 
            this.btnSetOrginal.Location = new System.Drawing.Point(111, 19);
            this.btnSetOrginal.Name = "btnSetOrginal";
            this.btnSetOrginal.Size = new System.Drawing.Size(109, 23);
            this.btnSetOrginal.TabIndex = 3;
            this.btnSetOrginal.Text = "重置原始菜单";
            this.btnSetOrginal.UseVisualStyleBackColor = true;
            this.btnSetOrginal.Click += new System.EventHandler(this.btnSetOrginal_Click);
            // 
            // btnLoadConfig
            // 
            this.btnLoadConfig.Location = new System.Drawing.Point(219, 19);
            this.btnLoadConfig.Name = "btnLoadConfig";
            this.btnLoadConfig.Size = new System.Drawing.Size(109, 23);
            this.btnLoadConfig.TabIndex = 2;
            this.btnLoadConfig.Text = "读取菜单配置";
            this.btnLoadConfig.UseVisualStyleBackColor = true;
            this.btnLoadConfig.Click += new System.EventHandler(this.btnLoadConfig_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(435, 19);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(109, 23);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "应用菜单配置";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(327, 19);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(109, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存菜单配置";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // gbToolStrip
            // 
            this.gbToolStrip.Controls.Add(this.lbToolStrip);
            this.gbToolStrip.Controls.Add(this.panel2);
            this.gbToolStrip.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbToolStrip.Location = new System.Drawing.Point(687, 52);
            this.gbToolStrip.MinimumSize = new System.Drawing.Size(250, 307);
            this.gbToolStrip.Name = "gbToolStrip";
            this.gbToolStrip.Size = new System.Drawing.Size(295, 313);
            this.gbToolStrip.TabIndex = 17;
            this.gbToolStrip.TabStop = false;
            this.gbToolStrip.Text = "目标工具栏";
            // 
            // lbToolStrip
            // 
            this.lbToolStrip.AllowDrop = true;
            this.lbToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbToolStrip.FormattingEnabled = true;
            this.lbToolStrip.ItemHeight = 12;
            this.lbToolStrip.Location = new System.Drawing.Point(3, 17);
            this.lbToolStrip.Name = "lbToolStrip";
            this.lbToolStrip.Size = new System.Drawing.Size(175, 293);
            this.lbToolStrip.TabIndex = 2;
            this.lbToolStrip.DragDrop += new System.Windows.Forms.DragEventHandler(this.lbToolStrip_DragDrop);
            this.lbToolStrip.DragEnter += new System.Windows.Forms.DragEventHandler(this.lbToolStrip_DragEnter);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAddSepTool);
            this.panel2.Controls.Add(this.btnDeleteTool);
            this.panel2.Controls.Add(this.btnMoveDownTool);
            this.panel2.Controls.Add(this.btnMoveUpTool);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(178, 17);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(114, 293);
            this.panel2.TabIndex = 1;
            // 
            // btnAddSepTool
            // 
            this.btnAddSepTool.Location = new System.Drawing.Point(20, 107);
            this.btnAddSepTool.Name = "btnAddSepTool";
            this.btnAddSepTool.Size = new System.Drawing.Size(75, 23);
            this.btnAddSepTool.TabIndex = 3;
            this.btnAddSepTool.Text = "添加分隔符";
            this.btnAddSepTool.UseVisualStyleBackColor = true;
            this.btnAddSepTool.Click += new System.EventHandler(this.btnAddSepTool_Click);
            // 
            // btnDeleteTool
            // 
            this.btnDeleteTool.Location = new System.Drawing.Point(20, 78);
            this.btnDeleteTool.Name = "btnDeleteTool";
            this.btnDeleteTool.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteTool.TabIndex = 2;
            this.btnDeleteTool.Text = "删除";
            this.btnDeleteTool.UseVisualStyleBackColor = true;
            this.btnDeleteTool.Click += new System.EventHandler(this.btnDeleteTool_Click);
            // 
            // btnMoveDownTool
            // 
            this.btnMoveDownTool.Location = new System.Drawing.Point(20, 48);
            this.btnMoveDownTool.Name = "btnMoveDownTool";
            this.btnMoveDownTool.Size = new System.Drawing.Size(75, 23);
            this.btnMoveDownTool.TabIndex = 1;
            this.btnMoveDownTool.Text = "下移";
            this.btnMoveDownTool.UseVisualStyleBackColor = true;
            this.btnMoveDownTool.Click += new System.EventHandler(this.btnMoveDownTool_Click);
            // 
            // btnMoveUpTool
            // 
            this.btnMoveUpTool.Location = new System.Drawing.Point(20, 18);
            this.btnMoveUpTool.Name = "btnMoveUpTool";
            this.btnMoveUpTool.Size = new System.Drawing.Size(75, 23);
            this.btnMoveUpTool.TabIndex = 0;
            this.btnMoveUpTool.Text = "上移";
            this.btnMoveUpTool.UseVisualStyleBackColor = true;
            this.btnMoveUpTool.Click += new System.EventHandler(this.btnMoveUpTool_Click);
            // 
            // gbProject
            // 
            this.gbProject.Controls.Add(this.lbFormList);
            this.gbProject.Controls.Add(this.panel6);
            this.gbProject.Controls.Add(this.panel5);
            this.gbProject.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbProject.Location = new System.Drawing.Point(0, 52);
            this.gbProject.MinimumSize = new System.Drawing.Size(295, 307);
            this.gbProject.Name = "gbProject";
            this.gbProject.Size = new System.Drawing.Size(295, 313);
            this.gbProject.TabIndex = 19;
            this.gbProject.TabStop = false;
            this.gbProject.Text = "工程项";
            // 
            // lbFormList
            // 
            this.lbFormList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFormList.FormattingEnabled = true;
            this.lbFormList.ItemHeight = 12;
            this.lbFormList.Location = new System.Drawing.Point(13, 17);
            this.lbFormList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 30);
            this.lbFormList.MinimumSize = new System.Drawing.Size(200, 307);
            this.lbFormList.Name = "lbFormList";
            this.lbFormList.Size = new System.Drawing.Size(207, 307);
            this.lbFormList.TabIndex = 18;
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel6.Location = new System.Drawing.Point(3, 17);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(10, 293);
            this.panel6.TabIndex = 17;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btnMoveSelect);
            this.panel5.Controls.Add(this.btnMoveAll);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(220, 17);
            this.panel5.MinimumSize = new System.Drawing.Size(72, 307);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(72, 307);
            this.panel5.TabIndex = 16;
            // 
            // btnMoveSelect
            // 
            this.btnMoveSelect.Location = new System.Drawing.Point(8, 69);
            this.btnMoveSelect.Name = "btnMoveSelect";
            this.btnMoveSelect.Size = new System.Drawing.Size(56, 31);
            this.btnMoveSelect.TabIndex = 3;
            this.btnMoveSelect.Text = ">";
            this.btnMoveSelect.UseVisualStyleBackColor = true;
            this.btnMoveSelect.Click += new System.EventHandler(this.btnMoveSelect_Click);
            // 
            // btnMoveAll
            // 
            this.btnMoveAll.Location = new System.Drawing.Point(8, 34);
            this.btnMoveAll.Name = "btnMoveAll";
            this.btnMoveAll.Size = new System.Drawing.Size(56, 31);
            this.btnMoveAll.TabIndex = 2;
            this.btnMoveAll.Text = ">>";
            this.btnMoveAll.UseVisualStyleBackColor = true;
            this.btnMoveAll.Click += new System.EventHandler(this.btnMoveAll_Click);
            // 
            // gbMenuStrip
            // 
            this.gbMenuStrip.Controls.Add(this.tvMenuList);
            this.gbMenuStrip.Controls.Add(this.panel4);
            this.gbMenuStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMenuStrip.Location = new System.Drawing.Point(295, 52);
            this.gbMenuStrip.MinimumSize = new System.Drawing.Size(300, 307);
            this.gbMenuStrip.Name = "gbMenuStrip";
            this.gbMenuStrip.Size = new System.Drawing.Size(392, 313);
            this.gbMenuStrip.TabIndex = 20;
            this.gbMenuStrip.TabStop = false;
            this.gbMenuStrip.Text = "目标菜单栏";
            // 
            // tvMenuList
            // 
            this.tvMenuList.AllowDrop = true;
            this.tvMenuList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMenuList.Location = new System.Drawing.Point(3, 17);
            this.tvMenuList.Name = "tvMenuList";
            this.tvMenuList.Size = new System.Drawing.Size(254, 293);
            this.tvMenuList.TabIndex = 10;
            this.tvMenuList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvMenuList_ItemDrag);
            this.tvMenuList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMenuList_AfterSelect);
            this.tvMenuList.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvMenuList_DragEnter);
            this.tvMenuList.Leave += new System.EventHandler(this.tvMenuList_Leave);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnExpandAll);
            this.panel4.Controls.Add(this.btnAddTop);
            this.panel4.Controls.Add(this.btnDelete);
            this.panel4.Controls.Add(this.btnModify);
            this.panel4.Controls.Add(this.btnAdd);
            this.panel4.Controls.Add(this.btnMoveChild);
            this.panel4.Controls.Add(this.btnMoveParent);
            this.panel4.Controls.Add(this.btnMoveDown);
            this.panel4.Controls.Add(this.btnMoveUp);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(257, 17);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(132, 293);
            this.panel4.TabIndex = 9;
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.Location = new System.Drawing.Point(28, 255);
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.Size = new System.Drawing.Size(75, 23);
            this.btnExpandAll.TabIndex = 8;
            this.btnExpandAll.Text = "展开所有";
            this.btnExpandAll.UseVisualStyleBackColor = true;
            this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
            // 
            // btnAddTop
            // 
            this.btnAddTop.Location = new System.Drawing.Point(28, 18);
            this.btnAddTop.Name = "btnAddTop";
            this.btnAddTop.Size = new System.Drawing.Size(75, 23);
            this.btnAddTop.TabIndex = 7;
            this.btnAddTop.Text = "添加顶级";
            this.btnAddTop.UseVisualStyleBackColor = true;
            this.btnAddTop.Click += new System.EventHandler(this.btnAddTop_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(28, 107);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(28, 77);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 23);
            this.btnModify.TabIndex = 5;
            this.btnModify.Text = "修改";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(28, 47);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "添加子节点";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnMoveChild
            // 
            this.btnMoveChild.Location = new System.Drawing.Point(28, 226);
            this.btnMoveChild.Name = "btnMoveChild";
            this.btnMoveChild.Size = new System.Drawing.Size(75, 23);
            this.btnMoveChild.TabIndex = 3;
            this.btnMoveChild.Text = "下移一级";
            this.btnMoveChild.UseVisualStyleBackColor = true;
            this.btnMoveChild.Click += new System.EventHandler(this.btnMoveChild_Click);
            // 
            // btnMoveParent
            // 
            this.btnMoveParent.Location = new System.Drawing.Point(28, 196);
            this.btnMoveParent.Name = "btnMoveParent";
            this.btnMoveParent.Size = new System.Drawing.Size(75, 23);
            this.btnMoveParent.TabIndex = 2;
            this.btnMoveParent.Text = "上移一级";
            this.btnMoveParent.UseVisualStyleBackColor = true;
            this.btnMoveParent.Click += new System.EventHandler(this.btnMoveParent_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Location = new System.Drawing.Point(28, 166);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(75, 23);
            this.btnMoveDown.TabIndex = 1;
            this.btnMoveDown.Text = "平级下移";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Location = new System.Drawing.Point(28, 136);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(75, 23);
            this.btnMoveUp.TabIndex = 0;
            this.btnMoveUp.Text = "平级上移";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // FrmSysConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(982, 438);
            this.Controls.Add(this.gbMenuStrip);
            this.Controls.Add(this.gbProject);
            this.Controls.Add(this.gbToolStrip);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Name = "FrmSysConfig";
            this.Text = "系统工程配置";
            this.TitleName = "系统工程配置";
            this.Activated += new System.EventHandler(this.FrmSysConfig_Activated);
            this.Load += new System.EventHandler(this.FrmSysConfig_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.gbToolStrip.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.gbProject.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.gbMenuStrip.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
