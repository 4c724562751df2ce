using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A select of keys with captions; STATUS_CODE HIDDEN writes a hidden input holding Text or
	/// the first key.
	/// </summary>
	public class WebOption
	{
		private List<KeyValuePair<string, string>> _Items = new List<KeyValuePair<string, string>>();

		public string Name { get; set; } = "";
		public string Text { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";

		public void Add(string key, string caption)
		{
			_Items.Add(new KeyValuePair<string, string>(key, caption));
		}
		internal void Write(HtmlTextWriter writer)
		{
			if (STATUS_CODE == "HIDDEN")
			{
				writer.Write("<input type=\"hidden\"" + AComponent.Attr("name", Name) + AComponent.Attr("id", Name)
					+ AComponent.Attr("value", Text != "" || _Items.Count == 0 ? Text : _Items[0].Key) + ">");
				return;
			}
			writer.Write("<select" + AComponent.Attr("name", Name) + AComponent.Attr("id", Name) + ">");
			foreach (KeyValuePair<string, string> objItem in _Items)
				writer.Write("<option" + AComponent.Attr("value", objItem.Key) + (objItem.Key == Text ? " selected" : "") + ">" + HttpUtility.HtmlEncode(objItem.Value) + "</option>");
			writer.Write("</select>");
		}
	}

	/// <summary>
	/// The quick lookup (Txt_Quick_Data): the column option, a text box with suggestions from its
	/// UGET query, and a button raising RETRIEVE;LOOKUP.
	/// </summary>
	public class WebLookup
	{
		public string Text { get; set; } = "";
		public string UGET_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public string DbName { get; set; } = "";
		/// <summary>Set: the suggestions are limited to the data right of its logon.</summary>
		public string ZZLiveBlock { get; set; } = "";
		public WebOption XWebOption { get; set; }

		internal void Write(HtmlTextWriter writer, string caption)
		{
			writer.Write("<div class=\"lookup\">");
			if (XWebOption != null) XWebOption.Write(writer);
			writer.Write("<input type=\"text\" name=\"Txt_Quick_Data\" id=\"Txt_Quick_Data\" list=\"dl_Txt_Quick_Data\"" + AComponent.Attr("value", Text) + ">");
			new WebBrowser { UGET_CODE = UGET_CODE, ZZLiveBlock = ZZLiveBlock }.Write(writer, Trans, "Txt_Quick_Data");
			writer.Write("<button type=\"button\" onclick=\"ZZEvent('RETRIEVE;LOOKUP','VIEW','')\">" + HttpUtility.HtmlEncode(caption) + "</button></div>");
		}
	}
}
