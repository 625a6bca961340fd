using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Zenrolor.PlugIn.View;
using Zenrolor.PlugIn.PlugInInf;

namespace Zenrolor.Gui.Workbench
{
	/// <summary>
	/// 主窗口
	/// </summary>
	public interface IWorkbench
	{
		MenuStrip TopMenu { get; }

		ToolStrip ToolStrip { get; }

		/// <summary>
		/// The views of the project's forms opened from the menu, keyed by the menu item's ID.
		/// </summary>
		Dictionary<string, IViewContent> ViewContentDic { get; }

		bool FullScreen { get; set; }

		/// <summary>
		/// While true, closing the main window asks before it closes.
		/// </summary>
		bool CloseFlag { get; set; }

		void ShowView(IViewContent viewContent);

		IWorkbenchWindow GetViewByType(Type type);

		void CloseAllKeysView();

		void RefreshPlugIn();
	}
}
