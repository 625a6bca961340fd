using System;

using Zenrolor.PlugIn.View;

namespace Zenrolor.PlugIn.PlugInInf
{
	/// <summary>
	/// 主窗口中承载视图的窗口
	/// </summary>
	public interface IWorkbenchWindow
	{
		IViewContent ViewContent { get; }

		/// <summary>
		/// Closes the window; with force the view is closed for real instead of kept for reuse.
		/// </summary>
		void CloseWindow(bool force);
	}
}
