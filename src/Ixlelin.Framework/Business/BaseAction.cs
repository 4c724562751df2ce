using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// Base of a screen's action. Process dispatches ZZEventArgs, "ACTION;CODE": RETRIEVE,
	/// DEFAULT, ADDNEW, UPDATE and DELETE to their handlers, any other action to OnUserDef. With no
	/// event the record is retrieved, unless the view is in ADDNEW or UPDATE, where the typed input
	/// stays as it is.
	/// </summary>
	public class BaseAction
	{
		public StreamContext Trans { get; set; }
		public string DbName { get; set; } = "";
		public string ZZEventArgs { get; set; } = "";
		public string ZZVIEW_STATUS_CODE { get; set; } = "";

		public virtual void OnInit(HttpContext objHttpContext) { }
		public virtual void Render(HtmlTextWriter objTextWriter) { }
		public virtual void OnRetrieve(string cDefined_Code) { }
		public virtual void OnDefault() { }
		public virtual void OnAddNew() { }
		public virtual void OnUpdate() { }
		public virtual void OnDelete() { }
		public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }

		public virtual void Process()
		{
			string[] cEvent = (ZZEventArgs ?? "").Split(new[] { ';' }, 2);
			string cCode = cEvent.Length > 1 ? cEvent[1] : "";
			switch (cEvent[0])
			{
				case "":
					if (ZZVIEW_STATUS_CODE != "ADDNEW" && ZZVIEW_STATUS_CODE != "UPDATE") OnRetrieve("");
					break;
				case "RETRIEVE": OnRetrieve(cCode); break;
				case "DEFAULT": OnDefault(); break;
				case "ADDNEW": OnAddNew(); break;
				case "UPDATE": OnUpdate(); break;
				case "DELETE": OnDelete(); break;
				default: OnUserDef(cEvent[0], cCode); break;
			}
		}
	}
}
