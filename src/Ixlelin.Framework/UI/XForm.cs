using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A form: its controls laid out by Index (NEW_LINE starts a row, COLSPAN spans), then the
	/// authorisation captions in order, and the dependencies between controls. It keeps the
	/// control objects and reads them when it writes.
	/// </summary>
	public class XForm
	{
		internal List<AComponent> Objects = new List<AComponent>();
		private List<AComponent> _AuthObjects = new List<AComponent>();
		internal List<VContexts> Depends = new List<VContexts>();

		public string UID_CODE { get; set; } = "";
		public string DbName { get; set; } = "";

		public void AddObject(AComponent component)
		{
			Objects.Add(component);
		}
		public void AuthObject(WebCaption caption)
		{
			_AuthObjects.Add(caption);
		}
		public void AddXDepend(List<VContexts> depends)
		{
			Depends = depends;
		}
		internal void Write(HtmlTextWriter writer, string viewStatus, StreamContext trans)
		{
			writer.Write("<div id=\"ZZWebForm\"><table class=\"form\">");
			bool blnRow = false;
			foreach (AComponent objComponent in Objects.OrderBy(c => c.Index).Where(c => c.STATUS_CODE != "HIDDEN").Concat(_AuthObjects))
			{
				if (objComponent.NEW_LINE || !blnRow)
				{
					writer.Write((blnRow ? "</tr>" : "") + "<tr>");
					blnRow = true;
				}
				writer.Write("<th>" + HttpUtility.HtmlEncode(objComponent.Caption) + (objComponent.Compulsory ? "<b class=\"req\">*</b>" : "")
					+ "</th><td" + AComponent.Attr("colspan", (objComponent.COLSPAN * 2 - 1).ToString()) + ">");
				objComponent.Write(writer, objComponent.Editable(viewStatus), trans);
				writer.Write("</td>");
			}
			writer.Write((blnRow ? "</tr>" : "") + "</table>");
			foreach (AComponent objComponent in Objects.Where(c => c.STATUS_CODE == "HIDDEN"))
				objComponent.WriteHidden(writer);
			writer.Write("</div>");
		}
	}
}
