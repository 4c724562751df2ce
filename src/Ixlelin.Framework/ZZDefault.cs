using System;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	/// <summary>
	/// Field defaults from ZZDEFAULT for a screen. A value that is already given is kept.
	/// </summary>
	public class ZZDefault
	{
		public string UID_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; } = "";
		public string ZZLOGON_ID { get; set; } = "";

		public string getDefault(string column, string value)
		{
			if (!Util.Util.IsNullOrEmpty(value)) return value;
			return Default(column) ?? value;
		}
		/// <summary>The default TODAY means today's date.</summary>
		public DateTime getDefault(string column, DateTime value)
		{
			if (value != DateTime.MinValue) return value;
			string cDefault = Default(column);
			if (cDefault == null) return value;
			return cDefault.Trim().ToUpperInvariant() == "TODAY" ? DateTime.Today : new XConvert().ToDateTime(cDefault);
		}
		private string Default(string column)
		{
			return Trans.Execute("SELECT default_value FROM zzdefault WHERE uid_code = @p0 AND column_name = @p1", UID_CODE, column) as string;
		}
	}
}
