using System;
using System.Globalization;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// Text conversions between controls and entities. An empty date is DateTime.MinValue and
	/// shows as "".
	/// </summary>
	public class XConvert
	{
		public string ZZLiveBlock { get; set; } = "";
		public StreamContext Trans { get; set; }

		public string ToString(string value)
		{
			return value ?? "";
		}
		public string ToString(DateTime value)
		{
			return value == DateTime.MinValue ? "" : value.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
		}
		/// <summary>Reads yyyy/MM/dd or yyyy-MM-dd; anything else gives DateTime.MinValue.</summary>
		public DateTime ToDateTime(string value)
		{
			DateTime dtValue;
			return DateTime.TryParseExact((value ?? "").Trim(), new[] { "yyyy/MM/dd", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtValue)
				? dtValue : DateTime.MinValue;
		}
		public string ToDateTimeString(DateTime value)
		{
			return value == DateTime.MinValue ? "" : value.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
	}
}
