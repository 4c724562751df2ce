using System;
using System.Configuration;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
	public class ZZGeneral
	{
		/// <summary>Base64 of the text's UTF-8 bytes.</summary>
		public static string Base64Encoder(string text)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));
		}
		/// <summary>The current request's value of name (query string or form), or "".</summary>
		public static string XRequest(string name)
		{
			return HttpContext.Current == null ? "" : HttpContext.Current.Request[name] ?? "";
		}
		/// <summary>The appSettings entry DbName: the name of the connection string.</summary>
		public static string DbName()
		{
			return ConfigurationManager.AppSettings["DbName"] ?? "";
		}
	}
}
