using System;

namespace Zenrolor.Basic
{
	/// <summary>
	/// 当前登录用户 (filled at start from the settings, in place of the larger program's sign-in)
	/// </summary>
	public class UserInfo
	{
		private static readonly UserInfo instance = new UserInfo();

		public static UserInfo Instance
		{
			get { return instance; }
		}

		public string UserID { get; set; }

		public string UserName { get; set; }

		public string RoleID { get; set; }
	}
}
