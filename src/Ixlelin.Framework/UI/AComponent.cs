using System;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A control of a form. Its name and id are its Name. It is editable when the view status is
	/// in its STATUS_CODE comma list, else readonly (still posted); STATUS_CODE HIDDEN writes a
	/// hidden input. Compulsory is only marked.
	/// </summary>
	public class AComponent
	{
		public string Name { get; set; } = "";
		public string Text { get; set; } = "";
		public string Caption { get; set; } = "";
		public int Length { get; set; }
		public int Height { get; set; }
		public int Decimal_Point { get; set; }
		public string STATUS_CODE { get; set; } = "";
		public bool Compulsory { get; set; }
		public int COLSPAN { get; set; } = 1;
		public int ROWSPAN { get; set; } = 1;
		public int Index { get; set; }
		public bool NEW_LINE { get; set; }
		public bool NEW_CELL { get; set; }
		public bool LINE_REVEAL { get; set; }
		public string OnBlurEvents { get; set; } = "";

		internal bool Editable(string viewStatus)
		{
			return viewStatus != "" && STATUS_CODE.Split(',').Contains(viewStatus);
		}
		/// <summary>Writes the control itself.</summary>
		internal virtual void Write(HtmlTextWriter writer, bool editable, StreamContext trans)
		{
			Input(writer, "text", editable, "");
		}
		protected void Input(HtmlTextWriter writer, string type, bool editable, string more)
		{
			writer.Write("<input type=\"" + type + "\"" + Attr("name", Name) + Attr("id", Name) + Attr("value", Text) + Common(editable) + more + ">");
		}
		/// <summary>The attributes that inputs and text areas share after their name: maxlength, readonly, onblur.</summary>
		protected string Common(bool editable)
		{
			return (Length > 0 ? Attr("maxlength", Length.ToString()) : "") + (editable ? "" : " readonly")
				+ (OnBlurEvents != "" ? Attr("onblur", OnBlurEvents) : "");
		}
		internal void WriteHidden(HtmlTextWriter writer)
		{
			writer.Write("<input type=\"hidden\"" + Attr("name", Name) + Attr("id", Name) + Attr("value", Text) + ">");
		}
		internal static string Attr(string name, string value)
		{
			return " " + name + "=\"" + HttpUtility.HtmlEncode(value) + "\"";
		}
		/// <summary>A value as shown: dates as yyyy/MM/dd, NULL as "".</summary>
		internal static string Show(object value)
		{
			if (value is DateTime)
				return (DateTime)value == DateTime.MinValue ? "" : ((DateTime)value).ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
			return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
		}
	}

	/// <summary>A text box; with a Browser it offers the codes of that list.</summary>
	public class WebTextBox : AComponent
	{
		public WebBrowser Browser { get; set; }
		public string UGET_CODE { get; set; } = "";

		internal override void Write(HtmlTextWriter writer, bool editable, StreamContext trans)
		{
			Input(writer, "text", editable, Browser == null ? "" : Attr("list", "dl_" + Name));
			if (Browser == null) return;
			Browser.Write(writer, trans, Name);
			writer.Write("<span class=\"xref\"" + Attr("id", "XREF_" + Name) + "></span>");
		}
	}

	/// <summary>A date box (yyyy/MM/dd); Title tells the format.</summary>
	public class WebDateBox : AComponent
	{
		public string Title { get; set; } = "";

		internal override void Write(HtmlTextWriter writer, bool editable, StreamContext trans)
		{
			Input(writer, "text", editable, Attr("title", Title) + Attr("placeholder", Title));
		}
	}

	public class WebMemoBox : AComponent
	{
		internal override void Write(HtmlTextWriter writer, bool editable, StreamContext trans)
		{
			writer.Write("<textarea" + Attr("name", Name) + Attr("id", Name) + Common(editable) + Attr("rows", Math.Max(Height, 2).ToString()) + ">" + HttpUtility.HtmlEncode(Text) + "</textarea>");
		}
	}

	/// <summary>A check box posting YES when ticked.</summary>
	public class WebCheckBox : AComponent
	{
		internal override void Write(HtmlTextWriter writer, bool editable, StreamContext trans)
		{
			VContexts objValue = new VContexts();
			objValue["Text"] = Text;
			writer.Write("<input type=\"checkbox\" value=\"YES\"" + Attr("name", Name) + Attr("id", Name)
				+ (objValue.getBoolean("Text") ? " checked" : "") + (editable ? "" : " onclick=\"return false;\"") + ">");
		}
	}

	public class WebFloatBox : AComponent
	{
		internal override void Write(HtmlTextWriter writer, bool editable, StreamContext trans)
		{
			Input(writer, "text", editable, Attr("inputmode", "decimal"));
		}
	}

	public class WebHideBox : AComponent
	{
		internal override void Write(HtmlTextWriter writer, bool editable, StreamContext trans)
		{
			WriteHidden(writer);
		}
	}

	/// <summary>Text only.</summary>
	public class WebCaption : AComponent
	{
		internal override void Write(HtmlTextWriter writer, bool editable, StreamContext trans)
		{
			writer.Write("<span" + Attr("id", Name) + ">" + HttpUtility.HtmlEncode(Text) + "</span>");
		}
	}
}
