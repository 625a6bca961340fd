using System;

namespace Zenrolor.Gui.Run.Global
{
	/// <summary>
	/// 工程窗体的显示方式; the values are the indexes of the choices in FrmRunConfigMenuItem.
	/// </summary>
	public enum FormShowType
	{
		/// <summary>在主窗口中作为视图显示</summary>
		View = 0,
		/// <summary>作为模式对话框显示</summary>
		Dialog = 1
	}
}
