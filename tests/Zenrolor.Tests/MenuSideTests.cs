/*
 * Drives the menu page of the system configuration view through its buttons and checks the
 * tvMenuList tree, the saved menu file and the menus applied to the main window. Most tests open
 * the view first; its default tree has one top node, System, which holds the built-in commands.
 * Most prompts are checked by the message text that Ui.Answer returns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zenrolor.Basic;
using Zenrolor.Gui.Run.Global;
using Zenrolor.Gui.Run.ViewContent;

namespace Zenrolor.Tests
{
	public class MenuSideTests : Ui
	{
		private FrmSysConfig view;
		private TreeView tree;

		private void Open()
		{
			Start();
			view = OpenSysConfig();
			tree = Get<TreeView>(view, "tvMenuList");
		}

		/// <summary>
		/// Looks only at the direct children of the top node named System and matches them by
		/// displayed text, returning null when none matches; if there is no System node, the [0]
		/// index throws.
		/// </summary>
		private TreeNode Node(string text)
		{
			foreach (TreeNode node in tree.Nodes.Find("System", false)[0].Nodes)
			{
				if (node.Text == text)
				{
					return node;
				}
			}
			return null;
		}

		private static Action<Form> Fill(string name, string text)
		{
			return form => Get<Control>(form, name).Text = text;
		}

		[Fact]
		public void ScanAndMoveSkipDuplicates()
		{
			AddForm("Pump", "泵站");
			AddForm("Tank", "水箱");
			Open();
			Click(view, "btnScan");
			ListBox forms = Get<ListBox>(view, "lbFormList");
			Assert.Equal(new object[] { "泵站", "水箱" }, new[] { forms.Items[0].ToString(), forms.Items[1].ToString() });

			// With no node selected, Move All adds each form as a top node without a prompt, so
			// the tree grows from one node to three; moving Pump a second time is refused by a
			// message that names it.
			tree.SelectedNode = null;
			Assert.Null(Answer(DialogResult.OK, () => Click(view, "btnMoveAll")));
			Assert.Equal(3, tree.Nodes.Count);
			forms.SelectedIndex = 0;
			Assert.Contains("泵站", Answer(DialogResult.OK, () => Click(view, "btnMoveSelect")));
			Assert.Equal(3, tree.Nodes.Count);
			Assert.Equal("泵站", TreeViewHelper.GetFirstNodeByNodeName(tree, "Pump").Text);
		}

		[Fact]
		public void AddTopAndChild()
		{
			Open();
			// A new top node goes after System at index 1 and is not marked as a system item.
			Answer(DialogResult.OK, () => Click(view, "btnAddTop"), Fill("txtNodeText", "报表"));
			TreeNode top = tree.Nodes[1];
			Assert.Equal("报表", top.Text);
			Assert.False(((RunConfigMenuItem)top.Tag).IsSystem);

			tree.SelectedNode = null;
			Assert.Equal("请先选择要添加子节点的父节点！", Answer(DialogResult.OK, () => Click(view, "btnAdd")));
			tree.SelectedNode = top;
			Answer(DialogResult.OK, () => Click(view, "btnAdd"), Fill("txtNodeText", "日报"));
			Assert.Equal("日报", top.Nodes[0].Text);
		}

		[Fact]
		public void ModifyChangesTextShortcutAndShowType()
		{
			Open();
			TreeNode node = Node("测试");
			tree.SelectedNode = node;
			// Show-type index 1 maps to FormShowType.Dialog, and the text Ctrl+T parses to Control
			// plus T.
			Answer(DialogResult.OK, () => Click(view, "btnModify"), form =>
			{
				Get<TextBox>(form, "txtNodeText").Text = "检测";
				Get<TextBox>(form, "txtShortCut").Text = "Ctrl+T";
				Get<ComboBox>(form, "cbShowType").SelectedIndex = 1;
			});
			RunConfigMenuItem item = (RunConfigMenuItem)node.Tag;
			Assert.Equal("检测", node.Text);
			Assert.Equal("检测", item.Text);
			Assert.Equal(Keys.Control | Keys.T, item.ShortCut);
			Assert.Equal(FormShowType.Dialog, item.ShowType);
			Assert.Equal("检测", Get<Label>(view, "lblCurrentNode").Text);
		}

		[Fact]
		public void DeleteRefusesSystemItemsAndAsksForOthers()
		{
			Open();
			tree.SelectedNode = Node("测试");
			// System items are refused outright; a user-added top node is removed only when the
			// confirmation is answered Yes.
			Assert.Equal("系统菜单项不能删除！", Answer(DialogResult.OK, () => Click(view, "btnDelete")));
			Assert.NotNull(Node("测试"));

			Answer(DialogResult.OK, () => Click(view, "btnAddTop"), Fill("txtNodeText", "报表"));
			tree.SelectedNode = tree.Nodes[1];
			Answer(DialogResult.No, () => Click(view, "btnDelete"));
			Assert.Equal(2, tree.Nodes.Count);
			Answer(DialogResult.Yes, () => Click(view, "btnDelete"));
			Assert.Single(tree.Nodes);
		}

		[Fact]
		public void MoveUpAndDownStopAtTheEnds()
		{
			Open();
			TreeNodeCollection items = tree.Nodes[0].Nodes;
			TreeNode first = items[0];
			tree.SelectedNode = first;
			// Down then up returns the first child to index 0; at either end of the list the move
			// is refused with a message.
			Assert.Equal("已经是第一项，不能上移！", Answer(DialogResult.OK, () => Click(view, "btnMoveUp")));
			Click(view, "btnMoveDown");
			Assert.Equal(1, first.Index);
			Click(view, "btnMoveUp");
			Assert.Equal(0, first.Index);
			tree.SelectedNode = items[items.Count - 1];
			Assert.Equal("已经是最后一项，不能下移！", Answer(DialogResult.OK, () => Click(view, "btnMoveDown")));
		}

		[Fact]
		public void MoveUpALevelAndDownIntoASibling()
		{
			Open();
			TreeNode node = Node("测试");
			tree.SelectedNode = node;
			// The node moves to top level right after its former parent, hence index 1.
			Click(view, "btnMoveParent");
			Assert.Null(node.Parent);
			Assert.Equal(1, node.Index);
			tree.SelectedNode = node;
			Assert.Equal("已经是顶级节点，不能上移一级！", Answer(DialogResult.OK, () => Click(view, "btnMoveParent")));

			// Moving down a level puts the node under its sibling System; once System is the lone
			// top node it has no sibling, so the move is refused.
			Answer(DialogResult.OK, () => Click(view, "btnMoveChild"));
			Assert.Same(tree.Nodes[0], node.Parent);
			Assert.Single(tree.Nodes);
			tree.SelectedNode = tree.Nodes[0];
			Assert.Equal("没有可作为父节点的同级节点，不能下移一级！", Answer(DialogResult.OK, () => Click(view, "btnMoveChild")));
		}

		[Fact]
		public void CurrentNodeLabelAndExpandAll()
		{
			Open();
			Label label = Get<Label>(view, "lblCurrentNode");
			tree.SelectedNode = Node("全屏");
			Assert.Equal("全屏", label.Text);
			tree.Nodes[0].Collapse();
			Click(view, "btnExpandAll");
			Assert.True(tree.Nodes[0].IsExpanded);
		}

		[Fact]
		public void SaveLoadAndResetKeepTheNestedTree()
		{
			Open();
			Assert.Equal("配置文件不存在，请先保存配置！", Answer(DialogResult.OK, () => Click(view, "btnLoadConfig")));
			((RunConfigMenuItem)Node("退出").Tag).Img = new Bitmap(16, 16);
			Node("退出").ToolTipText = "关闭程序";
			Click(view, "btnSave");

			tree.SelectedNode = Node("测试");
			Click(view, "btnMoveParent");
			// Reset rebuilds the default tree with fresh items, so 测试 is back under System and
			// Exit has no image.
			Click(view, "btnSetOrginal");
			Assert.Single(tree.Nodes);
			Assert.Null(((RunConfigMenuItem)Node("退出").Tag).Img);

			// Loading restores the layout saved before the move: Exit stays under System with its
			// tooltip and 16-pixel image, and System has its 7 children.
			Click(view, "btnLoadConfig");
			TreeNode exit = TreeViewHelper.GetFirstNodeByNodeName(tree, "Exit");
			Assert.Same(tree.Nodes[0], exit.Parent);
			Assert.Equal("关闭程序", exit.ToolTipText);
			Assert.Equal(16, ((RunConfigMenuItem)exit.Tag).Img.Width);
			Assert.Equal(7, tree.Nodes[0].Nodes.Count);
		}

		[Fact]
		public void ApplyKeepsSystemCommandsAndOpensProjectFormsOnce()
		{
			AddForm("Pump", "泵站");
			Open();
			Click(view, "btnScan");
			tree.SelectedNode = null;
			Click(view, "btnMoveAll");
			// Clicking Pump twice opens one view, kept under its ID and sized from the 320 by 200
			// form file; built-in commands such as Fullscreen still work after Apply.
			Click(view, "btnApply");

			Item("Pump").PerformClick();
			Item("Pump").PerformClick();
			Form pump = (Form)Workbench.ViewContentDic["Pump"];
			Assert.Equal("泵站", pump.Text);
			Assert.Equal(new Size(320, 200), pump.ClientSize);
			Assert.Single(Workbench.ViewContentDic);
			Item("Fullscreen").PerformClick();
			Assert.True(Workbench.FullScreen);
		}

		[Fact]
		public void DialogFormsOpenModalAndAreNotKept()
		{
			Start();
			RunConfigMenuItem item = new RunConfigMenuItem();
			item.ID = "Pump";
			item.FormFile = AddForm("Pump", "泵站");
			item.ShowType = FormShowType.Dialog;
			// A Dialog form opens modally, so Answer returns its caption, and the form is never
			// added to ViewContentDic.
			Assert.Equal("泵站", Answer(DialogResult.OK, () => AppConfigHandler.Instance.OpenForm(item)));
			Assert.Empty(Workbench.ViewContentDic);
		}

		[Fact]
		public void StartOpensTheAutoLoadFormsOfTheSavedMenu()
		{
			RunConfigMenuItem item = new RunConfigMenuItem();
			item.ID = "Pump";
			item.Text = "泵站";
			item.FormFile = AddForm("Pump", "泵站");
			item.IsAutoLoad = true;
			TreeNode root = new TreeNode();
			root.Nodes.Add("泵站").Tag = item;
			// The menu file is written before Start so the program loads it: the auto-load item
			// opens a visible view, and Exit, which is absent from that file, gets no menu item.
			Directory.CreateDirectory(Path.GetDirectoryName(AppConfigHandler.Instance.MenuConfig));
			AppConfigHandler.Instance.SerializeObject(root, AppConfigHandler.Instance.MenuConfig);

			Start();

			Assert.True(((Form)Workbench.ViewContentDic["Pump"]).Visible);
			Assert.Null(Item("Exit"));
		}
	}
}
