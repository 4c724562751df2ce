using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;

namespace Ixlelin.UserPanel.Tests
{
	/// <summary>
	/// Drives UID08024AUI as the start page does, in one session: an HttpContext for
	/// UID08024A.aspx carrying the request values, OnInit, Process, Render.
	/// </summary>
	public abstract class ScreenTest : TestDb
	{
		private HttpSessionStateContainer _Session = new HttpSessionStateContainer("test", new SessionStateItemCollection(),
			new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);

		/// <summary>The page for the request values, given as name, value, name, value, …</summary>
		protected string Page(params string[] values)
		{
			string cQuery = string.Join("&", Enumerable.Range(0, values.Length / 2)
				.Select(i => HttpUtility.UrlEncode(values[2 * i]) + "=" + HttpUtility.UrlEncode(values[2 * i + 1])));
			HttpContext objContext = new HttpContext(new HttpRequest("UID08024A.aspx", "http://localhost/UID08024A.aspx", cQuery), new HttpResponse(TextWriter.Null));
			SessionStateUtility.AddHttpSessionStateToContext(objContext, _Session);
			HttpContext.Current = objContext;
			try
			{
				UID08024AUI objUI = new UID08024AUI();
				objUI.OnInit(objContext);
				objUI.Process();
				StringWriter objWriter = new StringWriter();
				objUI.Render(new HtmlTextWriter(objWriter));
				return objWriter.ToString();
			}
			finally
			{
				HttpContext.Current = null;
			}
		}
		/// <summary>The value of the input named name, or null.</summary>
		protected static string Value(string page, string name)
		{
			Match objMatch = Regex.Match(page, "<(input|textarea)[^>]* name=\"" + name + "\"[^>]*?(value=\"([^\"]*)\"[^>]*)?>([^<]*)");
			if (!objMatch.Success) return null;
			return HttpUtility.HtmlDecode(objMatch.Groups[1].Value == "textarea" ? objMatch.Groups[4].Value : objMatch.Groups[3].Value);
		}
		protected static bool Editable(string page, string name)
		{
			return Regex.IsMatch(page, "<(input|textarea)[^>]* name=\"" + name + "\"") && !Regex.IsMatch(page, "<(input|textarea)[^>]* name=\"" + name + "\"[^>]* readonly");
		}
	}
}
