using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>
	/// A screen's dependencies (ZZXDEPEND): when CONTROL_NAME changes in the browser, DEPEND_NAME
	/// is emptied.
	/// </summary>
	public class XDepend
	{
		public string UID_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public List<VContexts> Depends { get; set; } = new List<VContexts>();

		public void Process()
		{
			Depends = Trans.Query("SELECT control_name, depend_name FROM zzxdepend WHERE uid_code = @p0", UID_CODE);
		}
	}

	/// <summary>A screen's options.</summary>
	public class XOption
	{
		public string UID_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
	}
}
