using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
	/// <summary>
	/// A bag of string values by key (keys compare without case). A missing key reads as "".
	/// </summary>
	public class VContexts
	{
		protected Dictionary<string, string> _Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public string this[string key]
		{
			get { return getValue(key); }
			set { _Values[key] = value ?? ""; }
		}
		public int Count
		{
			get { return _Values.Count; }
		}
		public string getValue(string key)
		{
			string cValue;
			return _Values.TryGetValue(key, out cValue) ? cValue : "";
		}
		public int getInteger(string key)
		{
			int iValue;
			return int.TryParse(getValue(key).Trim(), out iValue) ? iValue : 0;
		}
		public bool getBoolean(string key)
		{
			string cValue = getValue(key).Trim().ToUpperInvariant();
			return cValue == "YES" || cValue == "Y" || cValue == "TRUE" || cValue == "1";
		}
	}
}
