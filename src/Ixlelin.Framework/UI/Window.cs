/*
 * Builds the whole HTML page for one screen from the parts given to it: tabs, toolbar, lookup,
 * exceptions, form and list. OnInit copies the request's values into the form controls and the
 * lookup, so these must be added before it runs. Render then writes everything inside one posted
 * form. The status kept in WindowsStatus goes out as hidden inputs with the event fields reset.
 * The closing script handles events, paging, lookup labels and dependent fields in the browser.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The page: one form posting back to (UID_CODE).aspx with the status as hidden inputs, the
	/// tab strip, the toolbar buttons shown for the view status, the lookup, the exceptions, the
	/// form, the list and one small script. A control that raises an event sets ZZEventArgs,
	/// ZZEventStatus (the view status after success) and ZZEventOpts, and submits.
	/// </summary>
	public class Window
	{
		private const string STYLE = "body{font-family:sans-serif;font-size:14px}th{text-align:left;font-weight:normal;padding-right:6px}"
			+ ".tabs button.active{font-weight:bold}.toolbar,.lookup,.exceptions{margin:6px 0}.exceptions{color:#b00}.req{color:#b00}"
			+ ".xref{margin-left:4px;color:#555}.notfound{color:#b00}input[readonly],textarea[readonly]{background:#eee}"
			+ "table.list{border-collapse:collapse;margin-top:8px}table.list td,table.list th{border:1px solid #ccc;padding:2px 6px}"
			+ "table.list tr{cursor:pointer}table.list tr.marked{background:#ffd}";
		/// <summary>
		/// ZZEvent fills the event inputs and can switch the form's action. For DEFAULT it empties
		/// every input and textarea of the form, unchecking checkboxes, before it submits. ZZPage
		/// sets a named field and submits. RefreshData puts into element m_n the datalist label
		/// whose value matches input n; it shows ZZNotFound when none matches and nothing when the
		/// input is empty. Changing a CONTROL_NAME empties its DEPEND_NAME and reruns that field's
		/// onblur. Every onblur runs once on load, so labels appear for posted values.
		/// </summary>
		private const string SCRIPT = "function ZZEvent(a,s,o,u){var f=document.getElementById('ZZForm');f.ZZEventArgs.value=a;f.ZZEventStatus.value=s;"
			+ "f.ZZEventOpts.value=o||'';if(u)f.action=u;if(a=='DEFAULT')document.querySelectorAll('#ZZWebForm input,#ZZWebForm textarea')"
			+ ".forEach(function(e){if(e.type=='checkbox')e.checked=false;else e.value='';});f.submit();}"
			+ "function ZZPage(n,p){var f=document.getElementById('ZZForm');f[n].value=p;f.submit();}"
			+ "function RefreshData(u,m,n){var b=document.getElementById(n),l=document.getElementById('dl_'+n),x=document.getElementById(m+'_'+n),t=null;"
			+ "if(!b||!l||!x)return;for(var i=0;i<l.options.length;i++)if(l.options[i].value==b.value)t=l.options[i].label;"
			+ "x.textContent=b.value==''?'':t!=null?t:ZZNotFound;x.className=b.value!=''&&t==null?'xref notfound':'xref';}"
			+ "ZZDepends.forEach(function(d){var c=document.getElementById(d[0]);if(c)c.addEventListener('change',function(){"
			+ "var e=document.getElementById(d[1]);if(e){e.value='';if(e.onblur)e.onblur();}});});"
			+ "document.querySelectorAll('[onblur]').forEach(function(e){e.onblur();});";
		/// <summary>
		/// This starts empty so Render can walk the tabs even if AddPanels was never called; the
		/// toolbar field does the same for buttons.
		/// </summary>
		private WebPanels _Panels = new WebPanels();
		/// <summary>
		/// The lookup, form and list stay null unless added, and Render skips each part that is
		/// null.
		/// </summary>
		private WebLookup _Lookup;
		private XForm _Form;
		private WebCellsPanel _Cells;
		private WebBTNS _Toolbar = new WebBTNS();

		public StreamContext Trans { get; set; }
		public string DbName { get; set; } = "";
		public string ZZLiveBlock { get; set; } = "";
		public string LOGON_LANG { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		/// <summary>"": the one built-in layout.</summary>
		public string Template { get; set; } = "";
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public XStatus WindowsStatus { get; set; } = new XStatus();
		public List<LogisticException> Exceptions { get; set; } = new List<LogisticException>();

		public void AddPanels(WebPanels panels) { _Panels = panels; }
		/// <summary>
		/// ZZLiveBlock is copied when this is called, so it must be set before the lookup and the
		/// list are added. A later change does not reach them.
		/// </summary>
		public void AddLookUp(WebLookup lookup) { _Lookup = lookup; lookup.ZZLiveBlock = ZZLiveBlock; }
		public void AddWebForm(XForm form) { _Form = form; }
		public void AddWxfPanel(WebCellsPanel cells) { _Cells = cells; cells.ZZLiveBlock = ZZLiveBlock; }
		public void AddToolBar(WebBTNS toolbar) { _Toolbar = toolbar; }

		/// <summary>Puts the request's values into the form's controls, the lookup and its option.</summary>
		public void OnInit(HttpContext objHttpContext)
		{
			HttpRequest objRequest = objHttpContext.Request;
			if (_Form != null)
				foreach (AComponent objComponent in _Form.Objects) objComponent.Text = objRequest[objComponent.Name] ?? "";
			if (_Lookup == null) return;
			_Lookup.Text = objRequest["Txt_Quick_Data"] ?? "";
			if (_Lookup.XWebOption != null) _Lookup.XWebOption.Text = objRequest[_Lookup.XWebOption.Name] ?? "";
		}
		public void Render(HtmlTextWriter writer)
		{
			ZZCaptions objCaptions = new ZZCaptions { DbName = DbName };
			// Captions are loaded once here and used for the tabs, buttons, lookup, exceptions and
			// list.
			objCaptions.LoadCaption();
			writer.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + HttpUtility.HtmlEncode(UID_CODE) + "</title><style>" + STYLE
				+ "</style></head><body><form method=\"post\" id=\"ZZForm\"" + AComponent.Attr("action", UID_CODE + ".aspx") + ">");
			// The event fields are cleared, so a submit through ZZPage carries no event.
			// ZZEventStatus defaults to the current view status. These keys must be written
			// because ZZEvent sets those inputs by name.
			WindowsStatus["ZZEventArgs"] = "";
			WindowsStatus["ZZEventOpts"] = "";
			WindowsStatus["ZZEventStatus"] = VIEW_STATUS_CODE;
			WindowsStatus["ZZEventStage"] = VIEW_STAGEU_CODE;
			// Marks the next request as a postback of this page.
			WindowsStatus["IsPostBack"] = "YES";
			// Every kept status value goes back as a hidden input, so it returns with the next
			// post.
			foreach (string cKey in WindowsStatus.Keys)
				writer.Write("<input type=\"hidden\"" + AComponent.Attr("name", cKey) + AComponent.Attr("value", WindowsStatus[cKey]) + ">");

			writer.Write("<div class=\"tabs\">");
			// Each tab raises RETRIEVE;ACTIVETAB with status VIEW and posts to its own screen's
			// page. The tab of this screen is marked active.
			foreach (VContexts objTab in _Panels.Tabs)
				writer.Write(Button(objCaptions.Caption(objTab["LABEL_ID"]), "RETRIEVE;ACTIVETAB", "VIEW", objTab["TAB_UID_CODE"] + ".aspx",
					objTab["TAB_UID_CODE"] == UID_CODE ? " class=\"active\"" : ""));
			writer.Write("</div><div class=\"toolbar\">");
			// A button shows only when the current view status is in its comma-separated
			// VIEW_STATUS_CODE. For example, "VIEW,EDIT" shows for EDIT but not for NEW.
			foreach (VContexts objButton in _Toolbar.BTNS.Where(b => b["VIEW_STATUS_CODE"].Split(',').Contains(VIEW_STATUS_CODE)))
				writer.Write(Button(objCaptions.Caption(objButton["LABEL_ID"]), objButton["EVENT_ARGS"], objButton["EVENT_STATUS"], "",
					AComponent.Attr("name", objButton["LABEL_ID"])));
			writer.Write("</div>");
			if (_Lookup != null) _Lookup.Write(writer, objCaptions.Caption("btn_LOOKUP"));

			writer.Write("<div class=\"exceptions\">");
			foreach (LogisticException objException in Exceptions)
				writer.Write("<p>" + HttpUtility.HtmlEncode(objCaptions.Caption(objException.Logistic) + " " + objException.Name + " " + objException.Refx) + "</p>");
			writer.Write("</div>");
			// The form uses the view status to decide which controls are editable.
			if (_Form != null) _Form.Write(writer, VIEW_STATUS_CODE, Trans);
			if (_Cells != null) _Cells.Write(writer, objCaptions);

			// ZZNotFound and ZZDepends are declared before SCRIPT in the same element because the
			// script uses them as it loads. The script comes last so every element it looks up
			// already exists.
			writer.Write("<script>var ZZNotFound=" + HttpUtility.JavaScriptStringEncode(objCaptions.Caption("lbl_NOT_FOUND"), true) + ",ZZDepends=["
				+ string.Join(",", (_Form == null ? new List<VContexts>() : _Form.Depends).Select(d => "[" + HttpUtility.JavaScriptStringEncode(d["CONTROL_NAME"], true)
				+ "," + HttpUtility.JavaScriptStringEncode(d["DEPEND_NAME"], true) + "]")) + "];" + SCRIPT + "</script></form></body></html>");
		}
		/// <summary>
		/// Writes a button that calls ZZEvent with the event, status and action. An empty action
		/// leaves the form posting to this screen's page, because ZZEvent changes the action only
		/// when one is given.
		/// </summary>
		private static string Button(string caption, string args, string status, string action, string more)
		{
			return "<button type=\"button\"" + more + AComponent.Attr("onclick", "ZZEvent('" + HttpUtility.JavaScriptStringEncode(args) + "','"
				+ HttpUtility.JavaScriptStringEncode(status) + "','','" + HttpUtility.JavaScriptStringEncode(action) + "')") + ">" + HttpUtility.HtmlEncode(caption) + "</button>";
		}
	}
}
