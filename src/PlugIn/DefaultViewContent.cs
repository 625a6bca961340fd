using System;
using System.Windows.Forms;

using Zenrolor.PlugIn.PlugInInf;

namespace Zenrolor.PlugIn.View
{
	/// <summary>
	/// 默认视图: a form shown as an MDI child of the main window, which is its own window.
	/// </summary>
	public class DefaultViewContent : Form, IViewContent, IWorkbenchWindow
	{
		public string TitleName { get; set; }

		public object MyOwner { get; set; }

		public bool IsRealClose { get; set; }

		public IViewContent ViewContent
		{
			get { return this; }
		}

		public void CloseWindow(bool force)
		{
			if (force)
			{
				IsRealClose = true;
			}
			if (!IsDisposed)
			{
				Close();
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			//用户关闭时只隐藏视图，以便再次使用
			if (!IsRealClose && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}
	}
}
