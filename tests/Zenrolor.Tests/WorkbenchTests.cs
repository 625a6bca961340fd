/*
 * Checks the main window's own commands: the single SysConfig view, the role check on it, refresh
 * from a saved menu, full screen, releasing project views, the logged user, and the exit and close
 * prompts. Each test starts the program through Ui and clicks menu items by name.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zenrolor.Gui.Run.Global;
using Zenrolor.Gui.Run.ViewContent;
using Zenrolor.PlugIn.View;

namespace Zenrolor.Tests
{
	public class WorkbenchTests : Ui
	{
		[Fact]
		public void SysConfigOpensOneViewThatItsCloseBoxOnlyHides()
		{
			Start();
			FrmSysConfig view = OpenSysConfig();
			Assert.True(view.Visible);
			// The close box only hides the view, and the same instance is shown again as the one
			// MDI child.
			view.Close();
			Assert.False(view.IsDisposed);
			Assert.False(view.Visible);
			Assert.Same(view, OpenSysConfig());
			Assert.True(view.Visible);
			Assert.Single(Workbench.MdiChildren);
		}

		[Theory]
		[InlineData("-99", true)]
		[InlineData("-1", true)]
		[InlineData("5", false)]
		public void OnlySuperAdministratorSeesSysConfig(string roleId, bool seen)
		{
			Start(roleId);
			// The SysConfig entry appears in both the menu and the toolbar for roles -99 and -1,
			// and in neither for role 5.
			Assert.Equal(seen, Item("SysConfig") != null);
			Assert.Equal(seen, Workbench.ToolStrip.Items.Find("SysConfig", false).Length > 0);
		}

		[Fact]
		public void RefreshPlugInAppliesTheSavedLayouts()
		{
			Start();
			TreeNode root = new TreeNode();
			root.Nodes.Add(AppConfigHandler.Instance.ConvertToolStripItemToTreeNode(Item("System")));
			// Saves the System menu without its first child; after refresh the menu follows that
			// file, so SysConfig is gone and Exit remains.
			root.Nodes[0].Nodes[0].Remove();
			Directory.CreateDirectory(Path.GetDirectoryName(AppConfigHandler.Instance.MenuConfig));
			AppConfigHandler.Instance.SerializeObject(root, AppConfigHandler.Instance.MenuConfig);

			Item("RefreshPlugIn").PerformClick();

			Assert.Null(Item("SysConfig"));
			Assert.NotNull(Item("Exit"));
		}

		[Fact]
		public void FullscreenTogglesAndRestores()
		{
			Start();
			Item("Fullscreen").PerformClick();
			Assert.True(Workbench.FullScreen);
			Assert.Equal(FormBorderStyle.None, Workbench.FormBorderStyle);
			Item("Fullscreen").PerformClick();
			Assert.Equal(FormBorderStyle.Sizable, Workbench.FormBorderStyle);
			Assert.False(Workbench.FullScreen);
		}

		[Fact]
		public void ReleaseResourceClosesTheProjectViews()
		{
			Start();
			RunConfigMenuItem item = new RunConfigMenuItem();
			item.ID = "Pump";
			item.FormFile = AddForm("Pump", "泵站");
			AppConfigHandler.Instance.OpenForm(item);
			IViewContent view = Workbench.ViewContentDic["Pump"];

			// Release closes every project view, disposing it, and empties ViewContentDic.
			Item("ReleaseResource").PerformClick();

			Assert.Empty(Workbench.ViewContentDic);
			Assert.True(((Form)view).IsDisposed);
		}

		[Fact]
		public void TestLogsTheSignedInUser()
		{
			Start("-99");
			StringWriter log = new StringWriter();
			TextWriter console = Console.Out;
			// Console is redirected because LoggingService.Debug in the stubs writes there; it is
			// restored even if the click throws.
			Console.SetOut(log);
			try
			{
				Item("Test").PerformClick();
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Contains("RoleId = -99", log.ToString());
		}

		[Fact]
		public void ExitAsksOnceAndEndsOnYes()
		{
			Start();
			Answer(DialogResult.No, () => Item("Exit").PerformClick());
			Assert.False(Workbench.IsDisposed);
			string asked = Answer(DialogResult.Yes, () => Item("Exit").PerformClick());
			Assert.Equal("确定要退出系统吗？", asked);
			Assert.True(Workbench.IsDisposed);
			// ExitThread leaves a quit message that would end the next test's modal loop.
			Application.DoEvents();
		}

		[Fact]
		public void CloseBoxAsksAndClosesWithViewsOpen()
		{
			Start();
			OpenSysConfig();
			// With views open, closing still asks first, and only Yes disposes the window.
			Answer(DialogResult.No, () => Workbench.Close());
			Assert.False(Workbench.IsDisposed);
			Answer(DialogResult.Yes, () => Workbench.Close());
			Assert.True(Workbench.IsDisposed);
		}
	}
}
