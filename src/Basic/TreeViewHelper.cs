using System;
using System.Windows.Forms;

namespace Zenrolor.Basic
{
	/// <summary>
	/// 树操作辅助类
	/// </summary>
	public static class TreeViewHelper
	{
		/// <summary>
		/// The first node, at any depth, whose Name is nodeName, else null.
		/// </summary>
		public static TreeNode GetFirstNodeByNodeName(TreeView treeView, string nodeName)
		{
			TreeNode[] nodes = treeView.Nodes.Find(nodeName, true);
			return nodes.Length > 0 ? nodes[0] : null;
		}
	}
}
