using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>
	/// A screen's user-defined fields (ZZCDF), by ORDINAL.
	/// </summary>
	public class ZZCDF
	{
		public string UID_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public List<VContexts> ZZCDFS { get; set; } = new List<VContexts>();

		public void Process()
		{
			ZZCDFS = Trans.Query("SELECT * FROM zzcdf WHERE uid_code = @p0 ORDER BY ordinal", UID_CODE);
		}
	}
}
