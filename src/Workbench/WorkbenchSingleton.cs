/*
 * Keeps the current main window in one settable static property.
 */
using System;

namespace Zenrolor.Gui.Workbench
{
	/// <summary>
	/// 当前运行的主窗口
	/// </summary>
	public static class WorkbenchSingleton
	{
		public static IWorkbench Workbench { get; set; }
	}
}
