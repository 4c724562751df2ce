using System;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// Trace lines on standard error: Debug only while IXLELIN_DEBUG_LOG is true, Error always.
	/// </summary>
	public class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG = false;

		public static void Debug(string file, string text)
		{
			if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine("DEBUG " + file + ": " + text);
		}
		public static void Error(string file, string text)
		{
			Console.Error.WriteLine("ERROR " + file + ": " + text);
		}
		public static void Error(string file, Exception exception)
		{
			Error(file, exception.ToString());
		}
	}
}
