using System;
using Dot.StreamObject;

namespace Ixlelin.UserDefine
{
	/// <summary>
	/// Order numbers: Process raises LAST_NO of the ZZHDKEY row of (COMP_CODE, ODTP_CODE,
	/// ODTP_CLASS_CODE), made at 1, in the caller's transaction; ORD_NO is ODTP_CODE, COMP_CODE and
	/// LAST_NO in six digits (MRC01000001), so that no two companies share a number.
	/// </summary>
	public class ZZHDKeyLib
	{
		public StreamContext Trans { get; set; }
		public string COMP_CODE { get; set; } = "";
		public string ODTP_CODE { get; set; } = "";
		public string ODTP_CLASS_CODE { get; set; } = "";
		public string ORD_NO { get; set; } = "";

		public void Process()
		{
			int iLastNo = Convert.ToInt32(Trans.Execute("INSERT INTO zzhdkey (comp_code, odtp_code, odtp_class_code, last_no) VALUES (@p0, @p1, @p2, 1)"
				+ " ON CONFLICT (comp_code, odtp_code, odtp_class_code) DO UPDATE SET last_no = zzhdkey.last_no + 1 RETURNING last_no",
				COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE));
			ORD_NO = ODTP_CODE + COMP_CODE + iLastNo.ToString("000000");
		}
	}
}
