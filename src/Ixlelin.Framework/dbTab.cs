using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework
{
	/// <summary>
	/// A screen's tabs: Panels is the session's WebPanels (made on first use), holding this
	/// screen's ZZTAB rows.
	/// </summary>
	public class dbTab
	{
		public string UID_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public WebPanels Panels { get; set; }

		public void Create()
		{
			System.Web.SessionState.HttpSessionState objSession = HttpContext.Current == null ? null : HttpContext.Current.Session;
			Panels = objSession == null ? null : objSession["ZZWebPanels"] as WebPanels;
			if (Panels == null)
			{
				Panels = new WebPanels();
				if (objSession != null) objSession["ZZWebPanels"] = Panels;
			}
			Panels.Tabs = Trans.Query("SELECT tab_uid_code, label_id FROM zztab WHERE uid_code = @p0 ORDER BY ordinal", UID_CODE);
		}
	}
}
