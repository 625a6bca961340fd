using System;
using System.Configuration;
using System.Resources;
using System.Windows.Forms;

using ICSharpCode.Core;

using Zenrolor.Basic;
using Zenrolor.Gui.Workbench;

namespace Zenrolor.Gui
{
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(Start());
		}

		/// <summary>
		/// Registers the string resources, signs in the user of the settings and creates the main
		/// window, which builds its menu and toolbar when it loads.
		/// </summary>
		public static DefaultWorkbench Start()
		{
			ResourceService.RegisterStrings(new ResourceManager("Zenrolor.Gui.Resources.StringResources", typeof(Program).Assembly));

			UserInfo.Instance.UserID = ConfigurationManager.AppSettings["UserID"];
			UserInfo.Instance.UserName = ConfigurationManager.AppSettings["UserName"];
			UserInfo.Instance.RoleID = ConfigurationManager.AppSettings["RoleID"];

			DefaultWorkbench workbench = new DefaultWorkbench();
			WorkbenchSingleton.Workbench = workbench;
			return workbench;
		}
	}
}
