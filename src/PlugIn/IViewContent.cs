using System;

namespace Zenrolor.PlugIn.View
{
	/// <summary>
	/// 视图
	/// </summary>
	public interface IViewContent
	{
		/// <summary>
		/// The IWorkbenchWindow that shows the view.
		/// </summary>
		object MyOwner { get; set; }

		/// <summary>
		/// When false, closing the view only hides it so that it can be shown again.
		/// </summary>
		bool IsRealClose { get; set; }
	}
}
