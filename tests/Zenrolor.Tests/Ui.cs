/*
 * Base class for the UI tests: it points the program's project and config paths at a fresh
 * temporary folder, starts the workbench, finds menu items and controls by name, and answers modal
 * forms. Tests run one at a time because they share AppConfigHandler.Instance and the Windows
 * Forms message loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zenrolor.Basic;
using Zenrolor.Gui;
using Zenrolor.Gui.Run.Global;
using Zenrolor.Gui.Run.ViewContent;
using Zenrolor.Gui.Workbench;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zenrolor.Tests
{
	/// <summary>
	/// Starts the program as Program.Main does, with its files in a folder of its own, and drives it.
	/// </summary>
	public abstract class Ui : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own folder.
		/// </summary>
		protected readonly string Dir = Path.Combine(Path.GetTempPath(), "zenrolor-" + Guid.NewGuid().ToString("N"));
		protected DefaultWorkbench Workbench;

		protected Ui()
		{
			// Set before Start so the program's project forms and its menu and toolbar files all
			// live inside Dir.
			AppConfigHandler.Instance.MCProjectPath = Path.Combine(Dir, "Project");
			AppConfigHandler.Instance.MenuConfig = Path.Combine(Dir, "Config", "Menu.dat");
			AppConfigHandler.Instance.ToolStripConfig = Path.Combine(Dir, "Config", "ToolStrip.dat");
			Directory.CreateDirectory(AppConfigHandler.Instance.MCProjectPath);
		}

		protected DefaultWorkbench Start(string roleId = "-1")
		{
			Workbench = Program.Start();
			// Role -1 is one that sees SysConfig; it is set after Program.Start and before Show.
			UserInfo.Instance.RoleID = roleId;
			Workbench.Show();
			return Workbench;
		}

		public void Dispose()
		{
			if (Workbench != null && !Workbench.IsDisposed)
			{
				// Clearing CloseFlag lets Close end the window without asking; a window that is
				// already disposed is skipped.
				Workbench.CloseFlag = false;
				Workbench.Close();
			}
			Directory.Delete(Dir, true);
		}

		protected string AddForm(string name, string text)
		{
			string file = Path.Combine(Dir, "Project", name + ".xml");
			File.WriteAllText(file, "<Form Name=\"" + name + "\" Text=\"" + text + "\" Width=\"320\" Height=\"200\"/>");
			return file;
		}

		protected ToolStripItem Item(string name)
		{
			return Find(Workbench.TopMenu.Items, name);
		}

		private static ToolStripItem Find(ToolStripItemCollection items, string name)
		{
			foreach (ToolStripItem item in items)
			{
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				// Depth-first through the drop-down menus; the first item with that Name wins, and
				// null is returned if none matches.
				ToolStripItem found = item.Name == name ? item : menuItem != null ? Find(menuItem.DropDownItems, name) : null;
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		protected FrmSysConfig OpenSysConfig()
		{
			Item("SysConfig").PerformClick();
			return (FrmSysConfig)Workbench.GetViewByType(typeof(FrmSysConfig));
		}

		protected static T Get<T>(Control form, string name) where T : Control
		{
			// Searches nested controls; a missing name throws IndexOutOfRangeException.
			return (T)form.Controls.Find(name, true)[0];
		}

		protected static void Click(Control form, string button)
		{
			Get<Button>(form, button).PerformClick();
		}

		/// <summary>
		/// Runs action, answering the modal form it opens (filled by fill first) with result;
		/// returns the text of that message box, its caption for another form, or null if none opened.
		/// </summary>
		protected static string Answer(DialogResult result, Action action, Action<Form> fill = null)
		{
			string shown = null;
			// A Windows Forms timer ticks on the UI thread, and the modal form's own message loop
			// keeps it ticking while action is blocked showing that form.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in new List<Form>(OpenForms()))
				{
					if (form.Modal)
					{
						timer.Stop();
						FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						shown = text != null ? (string)text.GetValue(form) : form.Text;
						if (fill != null)
						{
							fill(form);
						}
						// Setting DialogResult on a modal form closes it and makes its ShowDialog
						// return result.
						form.DialogResult = result;
						return;
					}
				}
			};
			timer.Start();
			action();
			timer.Stop();
			return shown;
		}

		private static IEnumerable<Form> OpenForms()
		{
			foreach (Form form in Application.OpenForms)
			{
				yield return form;
			}
		}
	}
}
