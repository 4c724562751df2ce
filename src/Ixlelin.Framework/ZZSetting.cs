using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>
	/// Settings from ZZSETTING: the logon's own row, else everyone's (LOGON_ID '').
	/// </summary>
	public class ZZSetting
	{
		public StreamContext Trans { get; set; }
		public string ZZLOGON_ID { get; set; } = "";

		/// <summary>True when the setting (or, without a row, dflt) is YES.</summary>
		public bool getBoolean(string code, string dflt)
		{
			object objValue = Trans.Execute("SELECT setting_value FROM zzsetting WHERE setting_code = @p0 AND logon_id IN (@p1, '')"
				+ " ORDER BY logon_id DESC LIMIT 1", code, ZZLOGON_ID);
			return ((objValue as string) ?? dflt ?? "").Trim().ToUpperInvariant() == "YES";
		}
	}
}
