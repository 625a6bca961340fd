/*
 * Main MDI window holding the menu strip, the toolbar and a dictionary of reusable views keyed by
 * ID. On load, RefreshPlugIn builds the built-in menu and toolbar, then replaces them from the
 * saved menu tree and toolbar list when those files exist. Each built-in item creates a new
 * command object on every click. While CloseFlag is set, a user close asks for confirmation.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using ICSharpCode.Core;

using Zenrolor.PlugIn.View;
using Zenrolor.PlugIn.PlugInInf;
using Zenrolor.Gui.Run.Global;
using Zenrolor.Gui.Run.ViewContent;

namespace Zenrolor.Gui.Workbench
{
	/// <summary>
	/// 主窗口: an MDI container with the main menu and toolbar; views are shown as MDI children.
	/// </summary>
	public class DefaultWorkbench : Form, IWorkbench
	{
		/// <summary>
		/// AppConfigHandler.OpenForm fills and reads this, so a view is shown again instead of
		/// being re-created.
		/// </summary>
		private Dictionary<string, IViewContent> viewContentDic = new Dictionary<string, IViewContent>();
		private bool fullScreen;
		private FormWindowState normalWindowState;
		private FormBorderStyle normalBorderStyle;
		private MenuStrip topMenu;
		private ToolStrip toolStrip;

		public DefaultWorkbench()
		{
			InitializeComponent();
			this.Text = StringParser.Parse(ResourceService.GetString("Zenrolor_Dialog_Caption"));
			CloseFlag = true;
		}

		public MenuStrip TopMenu
		{
			get { return topMenu; }
		}

		public ToolStrip ToolStrip
		{
			get { return toolStrip; }
		}

		public Dictionary<string, IViewContent> ViewContentDic
		{
			get { return viewContentDic; }
		}

		public bool CloseFlag { get; set; }

		public bool FullScreen
		{
			get { return fullScreen; }
			set
			{
				fullScreen = value;
				if (value)
				{
					// These are saved before the window goes borderless and maximized, so setting
					// false puts back the earlier state and border.
					normalWindowState = WindowState;
					normalBorderStyle = FormBorderStyle;
					FormBorderStyle = FormBorderStyle.None;
					WindowState = FormWindowState.Maximized;
				}
				else
				{
					FormBorderStyle = normalBorderStyle;
					WindowState = normalWindowState;
				}
			}
		}

		/// <summary>
		/// 创建原始主菜单
		/// </summary>
		public void CreateMainMenu()
		{
			topMenu.Items.Clear();
			ToolStripMenuItem system = new ToolStripMenuItem(StringParser.Parse(ResourceService.GetString("Zenrolor_MainMenu_System")));
			system.Name = "System";
			// SysConfig is added only when the evaluator allows it; ReBuilderMenu drops saved
			// system items missing from this menu.
			if (new MCRunSuperConditionEvaluator().IsValid(this, null))
			{
				system.DropDownItems.Add(CreateItem(new ToolStripMenuItem(), "SysConfig", "Zenrolor_MainMenu_SysConfig", typeof(SysConfigCommand)));
			}
			// Saved configurations and toolbar buttons look these names up as IDs, so renaming one
			// leaves saved entries unmatched.
			system.DropDownItems.Add(CreateItem(new ToolStripMenuItem(null, null, null, Keys.F5), "RefreshPlugIn", "Zenrolor_MainMenu_RefreshPlugIn", typeof(RefreshPlugInCommand)));
			system.DropDownItems.Add(CreateItem(new ToolStripMenuItem(null, null, null, Keys.F11), "Fullscreen", "Zenrolor_MainMenu_Fullscreen", typeof(ToggleFullscreenCommand)));
			system.DropDownItems.Add(CreateItem(new ToolStripMenuItem(), "ReleaseResource", "Zenrolor_MainMenu_ReleaseResource", typeof(ReleaseResourceCommand)));
			system.DropDownItems.Add(CreateItem(new ToolStripMenuItem(), "Test", "Zenrolor_MainMenu_Test", typeof(TestCommand)));
			system.DropDownItems.Add(new ToolStripSeparator());
			system.DropDownItems.Add(CreateItem(new ToolStripMenuItem(null, null, null, Keys.Alt | Keys.F4), "Exit", "Zenrolor_MainMenu_Exit", typeof(ExitCommand)));
			topMenu.Items.Add(system);
		}

		/// <summary>
		/// 创建原始工具栏
		/// </summary>
		public void CreateMainToolStrip()
		{
			toolStrip.Items.Clear();
			if (new MCRunSuperConditionEvaluator().IsValid(this, null))
			{
				toolStrip.Items.Add(CreateItem(new ToolStripButton(), "SysConfig", "Zenrolor_MainMenu_SysConfig", typeof(SysConfigCommand)));
			}
			toolStrip.Items.Add(CreateItem(new ToolStripButton(), "Fullscreen", "Zenrolor_MainMenu_Fullscreen", typeof(ToggleFullscreenCommand)));
			toolStrip.Items.Add(new ToolStripSeparator());
			toolStrip.Items.Add(CreateItem(new ToolStripButton(), "Exit", "Zenrolor_MainMenu_Exit", typeof(ExitCommand)));
		}

		/// <summary>
		/// A click creates the command, with the clicked item as its Owner, and runs it.
		/// </summary>
		private static ToolStripItem CreateItem(ToolStripItem item, string name, string resourceKey, Type commandType)
		{
			item.Name = name;
			item.Text = StringParser.Parse(ResourceService.GetString(resourceKey));
			item.Click += delegate(object sender, EventArgs e)
			{
				// A fresh command is made per click, with Owner set to the clicked item;
				// commandType must derive from AbstractCommand or the cast throws.
				AbstractCommand command = (AbstractCommand)Activator.CreateInstance(commandType);
				command.Owner = sender;
				command.Run();
			};
			return item;
		}

		public void ShowView(IViewContent viewContent)
		{
			Form form = (Form)viewContent;
			form.MdiParent = this;
			// The view is its own window, so it is its own MyOwner.
			viewContent.MyOwner = viewContent;
			form.Show();
			form.Activate();
		}

		public IWorkbenchWindow GetViewByType(Type type)
		{
			// Only an exact type matches, not a subclass; a match that is not an IWorkbenchWindow
			// gives null.
			foreach (Form form in MdiChildren)
			{
				if (form.GetType() == type)
				{
					return form as IWorkbenchWindow;
				}
			}
			return null;
		}

		public void CloseAllKeysView()
		{
			new ReleaseResourceCommand().Release(null);
		}

		/// <summary>
		/// 重建原始菜单和工具栏，再应用已保存的配置
		/// </summary>
		public void RefreshPlugIn()
		{
			// The order matters. ReBuilderMenu keeps the items just created as system items, and
			// ReBuilderToolStrip looks buttons up in the rebuilt menu.
			CreateMainMenu();
			CreateMainToolStrip();
			AppConfigHandler config = AppConfigHandler.Instance;
			if (File.Exists(config.MenuConfig))
			{
				TreeNode root = config.DeserializeObject(config.MenuConfig) as TreeNode;
				config.ReBuilderMenu(topMenu, root, root);
			}
			if (File.Exists(config.ToolStripConfig))
			{
				config.ReBuilderToolStrip(toolStrip, topMenu, config.DeserializeObject(config.ToolStripConfig) as List<RunConfigMenuItem>);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// This runs at load rather than in the constructor, so Program.Start has set
			// WorkbenchSingleton.Workbench before auto-loaded forms call OpenForm.
			RefreshPlugIn();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (CloseFlag && e.CloseReason == CloseReason.UserClosing)
			{
				string caption = StringParser.Parse(ResourceService.GetString("Zenrolor_Dialog_Caption"));
				string text = StringParser.Parse(ResourceService.GetString("Dialog_MessageBox_ExtAsk"));
				// Any answer but Yes cancels the close; other close reasons, or a cleared
				// CloseFlag, skip the prompt.
				e.Cancel = MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes;
			}
			base.OnFormClosing(e);
		}

		#region "Visual controls design"
		private void InitializeComponent()
		{
			this.topMenu = new System.Windows.Forms.MenuStrip();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.SuspendLayout();
			// 
			// topMenu
			// 
			this.topMenu.Location = new System.Drawing.Point(0, 0);
			this.topMenu.Name = "topMenu";
			this.topMenu.Size = new System.Drawing.Size(1024, 24);
			this.topMenu.TabIndex = 0;
			// 
			// toolStrip
			// 
			this.toolStrip.Location = new System.Drawing.Point(0, 24);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(1024, 25);
			this.toolStrip.TabIndex = 1;
			// 
			// DefaultWorkbench
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1024, 700);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.topMenu);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.topMenu;
			this.Name = "DefaultWorkbench";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
