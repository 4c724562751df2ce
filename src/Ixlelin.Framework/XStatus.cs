using System.Collections.Generic;
using System.Linq;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>
	/// The page's status: the request's values (query string and form) but its controls (Txt_)
	/// and links (lnk_). The Window writes it back as hidden inputs.
	/// </summary>
	public class XStatus : VContexts
	{
		public void OnInit(HttpContext objHttpContext)
		{
			HttpRequest objRequest = objHttpContext.Request;
			foreach (string cKey in objRequest.QueryString.AllKeys.Concat(objRequest.Form.AllKeys))
			{
				if (cKey != null && !cKey.StartsWith("Txt_") && !cKey.StartsWith("lnk_"))
					this[cKey] = objRequest.Form[cKey] ?? objRequest.QueryString[cKey];
			}
		}
		public List<string> Keys
		{
			get { return _Values.Keys.ToList(); }
		}
	}
}
