using System;

namespace Ixlelin.Framework.Util
{
	public class Util
	{
		/// <summary>True for null, "" or blanks.</summary>
		public static bool IsNullOrEmpty(string value)
		{
			return string.IsNullOrWhiteSpace(value);
		}
		/// <summary>True for DateTime.MinValue, which stands for an empty date.</summary>
		public static bool IsNullOrEmpty(DateTime value)
		{
			return value == DateTime.MinValue;
		}
	}
}
