using System;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>
	/// Screen rights (ZZDOCSRIGHT): ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE, …
	/// </summary>
	public class ZZDocsPermission
	{
		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; } = "";

		public bool AccessRight(string uid, string logon, string right)
		{
			return Convert.ToInt64(Trans.Execute("SELECT count(*) FROM zzdocsright WHERE uid_code = @p0 AND logon_id = @p1 AND right_code = @p2",
				uid, logon, right)) > 0;
		}
	}
}
