/*
 * Checks the toolbar page of the system configuration view, where the lbToolStrip list holds menu
 * items and separators shown as -. Items arrive by dragging menu tree nodes onto the list, and the
 * list can be saved, reset, reloaded and applied to the main window's toolbar.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zenrolor.Gui.Run.Global;
using Zenrolor.Gui.Run.ViewContent;

namespace Zenrolor.Tests
{
	public class ToolbarSideTests : Ui
	{
		private FrmSysConfig view;
		private ListBox list;

		private void Open()
		{
			Start();
			view = OpenSysConfig();
			list = Get<ListBox>(view, "lbToolStrip");
		}

		/// <summary>
		/// Count plus comma-joined texts; the default list gives 4:系统工程配置,全屏,-,退出.
		/// </summary>
		private string Texts()
		{
			object[] items = new object[list.Items.Count];
			list.Items.CopyTo(items, 0);
			return items.Length + ":" + string.Join(",", items);
		}

		/// <summary>
		/// Simulates a drop by calling the list's protected OnDragDrop with a tree node found by
		/// name at any depth.
		/// </summary>
		private void Drop(string nodeName)
		{
			TreeNode node = Get<TreeView>(view, "tvMenuList").Nodes.Find(nodeName, true)[0];
			DragEventArgs e = new DragEventArgs(new DataObject(node), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
			typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { e });
		}

		[Fact]
		public void DropAddsAMenuItemOnce()
		{
			Open();
			// The first drop appends the node's text without a prompt; a second drop of the same
			// node is refused.
			Assert.Equal("4:系统工程配置,全屏,-,退出", Texts());
			Assert.Null(Answer(DialogResult.OK, () => Drop("Test")));
			Assert.Equal("工具栏中已存在此项!", Answer(DialogResult.OK, () => Drop("Test")));
			Assert.Equal("5:系统工程配置,全屏,-,退出,测试", Texts());
		}

		[Fact]
		public void MoveUpAndDownStopAtTheEnds()
		{
			Open();
			list.SelectedIndex = -1;
			Assert.Equal("请先选择要移动的项！", Answer(DialogResult.OK, () => Click(view, "btnMoveUpTool")));
			list.SelectedIndex = 0;
			Assert.Equal("已经是第一项，不能上移！", Answer(DialogResult.OK, () => Click(view, "btnMoveUpTool")));
			Click(view, "btnMoveDownTool");
			Assert.Equal("4:全屏,系统工程配置,-,退出", Texts());
			Click(view, "btnMoveUpTool");
			Assert.Equal(0, list.SelectedIndex);
			list.SelectedIndex = 3;
			Assert.Equal("已经是最后一项，不能下移！", Answer(DialogResult.OK, () => Click(view, "btnMoveDownTool")));
		}

		[Fact]
		public void DeleteAsksAndSeparatorIsAdded()
		{
			Open();
			list.SelectedIndex = 0;
			Answer(DialogResult.Yes, () => Click(view, "btnDeleteTool"));
			Click(view, "btnAddSepTool");
			// After the first item is deleted on Yes, the new separator is appended at the end.
			Assert.Equal("4:全屏,-,退出,-", Texts());
		}

		[Fact]
		public void SaveLoadAndResetKeepTheList()
		{
			Open();
			Assert.Equal("配置文件不存在，请先保存配置！", Answer(DialogResult.OK, () => Click(view, "btnLoadConfigTool")));
			list.SelectedIndex = 0;
			Answer(DialogResult.Yes, () => Click(view, "btnDeleteTool"));
			Click(view, "btnAddSepTool");
			Click(view, "btnSaveTool");
			Click(view, "btnSetOrginalTool");
			Assert.Equal("4:系统工程配置,全屏,-,退出", Texts());
			Click(view, "btnLoadConfigTool");
			Assert.Equal("4:全屏,-,退出,-", Texts());

			// Reopening the view after it is closed shows the saved list, not the default one.
			view.CloseWindow(true);
			view = OpenSysConfig();
			list = Get<ListBox>(view, "lbToolStrip");
			Assert.Equal("4:全屏,-,退出,-", Texts());
		}

		[Fact]
		public void ApplyBuildsButtonsThatRunTheirMenuItems()
		{
			Open();
			list.SelectedIndex = 0;
			Answer(DialogResult.Yes, () => Click(view, "btnDeleteTool"));
			RunConfigMenuItem gone = new RunConfigMenuItem();
			gone.ID = "Gone";
			gone.Text = "旧";
			list.Items.Add(gone);
			list.Items.Add("not a menu item");
			// Apply leaves out the item whose ID is in no menu and the plain string, which leaves
			// three buttons; a button takes the menu text as its tooltip and runs that item's
			// command.
			Click(view, "btnApplyTool");

			ToolStripItemCollection buttons = Workbench.ToolStrip.Items;
			Assert.Equal(3, buttons.Count);
			Assert.IsType<ToolStripSeparator>(buttons[1]);
			Assert.Equal("全屏", buttons[0].ToolTipText);
			buttons[0].PerformClick();
			Assert.True(Workbench.FullScreen);
		}
	}
}
