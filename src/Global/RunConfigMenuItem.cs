using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace Zenrolor.Gui.Run.Global
{
	/// <summary>
	/// 菜单项和工具栏项的配置
	/// </summary>
	[Serializable]
	public class RunConfigMenuItem
	{
		private Image img;

		public string ID { get; set; }

		public string Text { get; set; }

		/// <summary>
		/// 图标文件路径
		/// </summary>
		public string ICON { get; set; }

		/// <summary>
		/// The image shown; read from the ICON file when none is set.
		/// </summary>
		public Image Img
		{
			get
			{
				if (img == null && File.Exists(ICON))
				{
					using (Image file = Image.FromFile(ICON))
					{
						img = new Bitmap(file);
					}
				}
				return img;
			}
			set { img = value; }
		}

		/// <summary>
		/// 系统菜单项，不能删除
		/// </summary>
		public bool IsSystem { get; set; }

		public Keys ShortCut { get; set; }

		public FormShowType ShowType { get; set; }

		/// <summary>
		/// 工程窗体文件
		/// </summary>
		public string FormFile { get; set; }

		public string FormText { get; set; }

		/// <summary>
		/// 启动时自动打开窗体
		/// </summary>
		public bool IsAutoLoad { get; set; }

		public override string ToString()
		{
			return Text;
		}
	}
}
