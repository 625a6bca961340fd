using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Xml;

using Zenrolor.PlugIn.View;

namespace Zenrolor.Gui.Run.Global
{
	/// <summary>
	/// 工程文件处理: each form of a project is one XML file in the project folder, such as
	/// &lt;Form Name="Pump" Text="泵站" Width="640" Height="480"/&gt;.
	/// </summary>
	public static class XmlHandler
	{
		/// <summary>
		/// One menu item for each form file in the project folder; a missing folder lists nothing.
		/// </summary>
		public static List<RunConfigMenuItem> GetProjectFormMenus(string projectPath)
		{
			List<RunConfigMenuItem> items = new List<RunConfigMenuItem>();
			if (!Directory.Exists(projectPath))
			{
				return items;
			}
			string[] files = Directory.GetFiles(projectPath, "*.xml");
			Array.Sort(files);
			foreach (string file in files)
			{
				XmlElement form = LoadForm(file);
				RunConfigMenuItem item = new RunConfigMenuItem();
				item.ID = form.GetAttribute("Name");
				item.Text = form.GetAttribute("Text");
				item.FormText = item.Text;
				item.FormFile = file;
				items.Add(item);
			}
			return items;
		}

		/// <summary>
		/// 创建工程窗体视图，显示窗体文件中的标题和大小
		/// </summary>
		public static DefaultViewContent CreateFormView(string formFile)
		{
			XmlElement form = LoadForm(formFile);
			DefaultViewContent view = new DefaultViewContent();
			view.Text = form.GetAttribute("Text");
			view.TitleName = view.Text;
			view.ClientSize = new Size(int.Parse(form.GetAttribute("Width")), int.Parse(form.GetAttribute("Height")));
			return view;
		}

		private static XmlElement LoadForm(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			return doc.DocumentElement;
		}
	}
}
