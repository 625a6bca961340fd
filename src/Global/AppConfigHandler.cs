using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using Zenrolor.PlugIn.View;
using Zenrolor.Gui.Workbench;

namespace Zenrolor.Gui.Run.Global
{
	/// <summary>
	/// 运行配置: the settings, the saved menu and toolbar layouts, and the rebuilding of the main
	/// menu and toolbar from them.
	/// </summary>
	public class AppConfigHandler
	{
		private static readonly AppConfigHandler instance = new AppConfigHandler();

		/// <summary>
		/// The items of the menu that CreateMainMenu made, kept while ReBuilderMenu runs, so that
		/// system items go on running their commands.
		/// </summary>
		private ToolStripItem[] systemItems;

		private AppConfigHandler()
		{
			MCProjectPath = Setting("MCProjectPath");
			MenuConfig = Path.Combine(Application.StartupPath, Setting("MenuConfig"));
			ToolStripConfig = Path.Combine(Application.StartupPath, Setting("ToolStripConfig"));
		}

		public static AppConfigHandler Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// 工程文件夹, relative to the program's folder
		/// </summary>
		public string MCProjectPath { get; set; }

		/// <summary>
		/// 菜单配置文件
		/// </summary>
		public string MenuConfig { get; set; }

		/// <summary>
		/// 工具栏配置文件
		/// </summary>
		public string ToolStripConfig { get; set; }

		private static string Setting(string name)
		{
			return ConfigurationManager.AppSettings[name] ?? string.Empty;
		}

		/// <summary>
		/// Writes obj to the file; a TreeNode is written through NodeData, since Mono's own TreeNode
		/// serialization loses the child nodes and the names.
		/// </summary>
		public void SerializeObject(object obj, string file)
		{
			TreeNode node = obj as TreeNode;
			using (FileStream stream = File.Create(file))
			{
				new BinaryFormatter().Serialize(stream, node != null ? new NodeData(node) : obj);
			}
		}

		public object DeserializeObject(string file)
		{
			object obj;
			using (FileStream stream = File.OpenRead(file))
			{
				obj = new BinaryFormatter().Deserialize(stream);
			}
			NodeData data = obj as NodeData;
			return data != null ? data.ToTreeNode() : obj;
		}

		/// <summary>
		/// 将菜单项或工具栏项（包括子项）转换为树节点
		/// </summary>
		public TreeNode ConvertToolStripItemToTreeNode(ToolStripItem item)
		{
			RunConfigMenuItem config = new RunConfigMenuItem();
			config.ID = item.Name;
			config.Text = item is ToolStripSeparator ? "-" : item.Text;
			config.Img = item.Image;
			config.IsSystem = true;

			TreeNode node = new TreeNode(config.Text);
			node.Name = config.ID;
			node.Tag = config;

			ToolStripMenuItem menuItem = item as ToolStripMenuItem;
			if (menuItem != null)
			{
				config.ShortCut = menuItem.ShortcutKeys;
				foreach (ToolStripItem child in menuItem.DropDownItems)
				{
					node.Nodes.Add(ConvertToolStripItemToTreeNode(child));
				}
			}
			return node;
		}

		/// <summary>
		/// 按树重建菜单: the children of node become the items of menu, in order and nesting. At the
		/// root the items that menu holds are those that CreateMainMenu just made.
		/// </summary>
		public void ReBuilderMenu(ToolStrip menu, TreeNode node, TreeNode root)
		{
			if (node == root)
			{
				systemItems = new ToolStripItem[menu.Items.Count];
				menu.Items.CopyTo(systemItems, 0);
				menu.Items.Clear();
			}
			foreach (TreeNode child in node.Nodes)
			{
				RunConfigMenuItem config = (RunConfigMenuItem)child.Tag;
				if (config.Text == "-")
				{
					menu.Items.Add(new ToolStripSeparator());
					continue;
				}
				ToolStripMenuItem item = new ToolStripMenuItem(config.Text, config.Img);
				item.Name = config.ID;
				item.ShortcutKeys = config.ShortCut;
				if (config.IsSystem)
				{
					//系统菜单项执行原始菜单中同名项的命令；原始菜单中没有的项（如无权限）不显示
					ToolStripItem systemItem = FindItem(systemItems, config.ID);
					if (systemItem == null)
					{
						continue;
					}
					item.Click += delegate { systemItem.PerformClick(); };
				}
				else if (!string.IsNullOrEmpty(config.FormFile))
				{
					item.Click += delegate { OpenForm(config); };
					if (config.IsAutoLoad)
					{
						OpenForm(config);
					}
				}
				menu.Items.Add(item);
				if (child.Nodes.Count > 0)
				{
					ReBuilderMenu(item.DropDown, child, root);
				}
			}
		}

		/// <summary>
		/// 按列表重建工具栏: each button runs the menu item of the same ID; an entry that is null or
		/// that the menu lacks is left out.
		/// </summary>
		public void ReBuilderToolStrip(ToolStrip toolStrip, MenuStrip topMenu, List<RunConfigMenuItem> items)
		{
			toolStrip.Items.Clear();
			foreach (RunConfigMenuItem config in items)
			{
				if (config == null)
				{
					continue;
				}
				if (config.Text == "-")
				{
					toolStrip.Items.Add(new ToolStripSeparator());
					continue;
				}
				ToolStripItem menuItem = FindItem(topMenu.Items, config.ID);
				if (menuItem == null)
				{
					continue;
				}
				ToolStripButton button = new ToolStripButton(config.Text, config.Img, delegate { menuItem.PerformClick(); });
				button.Name = config.ID;
				button.ToolTipText = config.Text;
				button.DisplayStyle = config.Img != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
				toolStrip.Items.Add(button);
			}
		}

		/// <summary>
		/// The first item, at any depth, whose Name is name, else null; Mono's
		/// ToolStripItemCollection.Find does not search the drop-down items.
		/// </summary>
		private static ToolStripItem FindItem(IEnumerable items, string name)
		{
			foreach (ToolStripItem item in items)
			{
				if (item.Name == name)
				{
					return item;
				}
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				ToolStripItem found = menuItem != null ? FindItem(menuItem.DropDownItems, name) : null;
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// 打开工程窗体: as a modal dialog, or as a view kept in ViewContentDic under the item's ID.
		/// </summary>
		public void OpenForm(RunConfigMenuItem item)
		{
			if (item.ShowType == FormShowType.Dialog)
			{
				using (DefaultViewContent dialog = XmlHandler.CreateFormView(item.FormFile))
				{
					dialog.IsRealClose = true;
					dialog.ShowDialog();
				}
				return;
			}
			IWorkbench workbench = WorkbenchSingleton.Workbench;
			IViewContent view;
			if (!workbench.ViewContentDic.TryGetValue(item.ID, out view))
			{
				view = XmlHandler.CreateFormView(item.FormFile);
				workbench.ViewContentDic.Add(item.ID, view);
			}
			workbench.ShowView(view);
		}

		/// <summary>
		/// A tree node as it is saved.
		/// </summary>
		[Serializable]
		private class NodeData
		{
			private string name;
			private string text;
			private string toolTipText;
			private object tag;
			private List<NodeData> nodes = new List<NodeData>();

			public NodeData(TreeNode node)
			{
				name = node.Name;
				text = node.Text;
				toolTipText = node.ToolTipText;
				tag = node.Tag;
				foreach (TreeNode child in node.Nodes)
				{
					nodes.Add(new NodeData(child));
				}
			}

			public TreeNode ToTreeNode()
			{
				TreeNode node = new TreeNode(text);
				node.Name = name;
				node.ToolTipText = toolTipText;
				node.Tag = tag;
				foreach (NodeData child in nodes)
				{
					node.Nodes.Add(child.ToTreeNode());
				}
				return node;
			}
		}
	}
}
