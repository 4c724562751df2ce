/*
 * Runs a stored query with the added filters, keeps one page of its rows in a Wxf, and writes them
 * as a clickable table with a pager. OnInit reads the requested page from the posted
 * Txt_(Name)_PAGE field. AddXWhereClause only queues filters, which Process hands to the query
 * built from USQL_CODE, so the filters must be added before Process runs. Process reads every row,
 * clamps the page, fills the Wxf, and records the column labels and whether a next page exists.
 * Write relies on all of these, so it must follow Process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The list: one page (PageSize rows) of the USQL query with the filters added to it, as a
	/// Wxf whose rows carry the key data (PK_DATA) of their records. The page is read from
	/// Txt_(Name)_PAGE.
	/// </summary>
	public class WebCellsPanel
	{
		/// <summary>
		/// Each entry is key, columns and value, held until Process gives them to the query.
		/// </summary>
		private List<string[]> _Clauses = new List<string[]>();
		private List<string> _LabelIds = new List<string>();
		/// <summary>
		/// Process sets this, and Write uses it to decide whether to show the next-page button.
		/// </summary>
		private bool _HasNext;

		public string Name { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		public string USQL_CODE { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public bool IsRender { get; set; }
		public string DbName { get; set; } = "";
		public int PageSize { get; set; }
		public string ZZMUKI_EDITION { get; set; } = "";
		public bool WxfLook_Up { get; set; }
		public StreamContext Trans { get; set; }
		/// <summary>Set: the rows are limited to the data right of its logon.</summary>
		public string ZZLiveBlock { get; set; } = "";
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public string ZZEventArgs { get; set; } = "";
		/// <summary>The PK_DATA of the record shown: its row is marked.</summary>
		public string Pointer_Value { get; set; } = "";
		/// <summary>The list's state: PAGE.</summary>
		public VContexts VIEW_STATUS { get; set; } = new VContexts();
		public Wxf Wxf { get; private set; } = new Wxf();

		public void OnInit(HttpContext objHttpContext)
		{
			// Process clamps whatever value arrives here into the range of pages that have rows.
			VIEW_STATUS["PAGE"] = objHttpContext.Request["Txt_" + Name + "_PAGE"];
		}
		public void AddXWhereClause(string key, string columns, string value)
		{
			_Clauses.Add(new[] { key, columns, value });
		}
		public void Process()
		{
			ZZSQLStatement objStatement = new ZZSQLStatement { Trans = Trans, UID_CODE = UID_CODE, ZZLiveBlock = ZZLiveBlock };
			objStatement.Process(USQL_CODE);
			ZZQLite objZZQLite = objStatement.oZZQLite;
			foreach (string[] cClause in _Clauses)
				objZZQLite.AddXWhereClause(cClause[0], cClause[1], cClause[2]);
			objZZQLite.Make();
			_LabelIds = objZZQLite.LabelIds;
			QueryRows objRows = new QueryRows(Trans) { CommandText = objZZQLite.SQLStatement };
			objRows.Open();
			List<object[]> objAll = new List<object[]>();
			for (; !objRows.EOF; objRows.MoveNext())
				objAll.Add(objZZQLite.AttributeMappings.Select((m, i) => objRows[i]).ToArray());
			objRows.Close();

			// Clamps the page to the last one with rows. With 25 rows and PageSize 10, (25-1)/10 =
			// 2, so a request for page 5 shows page 2. With no rows, -1/10 truncates to 0.
			// Max(PageSize, 1) keeps the division defined when PageSize is 0.
			int iPage = Math.Max(0, Math.Min(VIEW_STATUS.getInteger("PAGE"), (objAll.Count - 1) / Math.Max(PageSize, 1)));
			// Stores the clamped page back so that Write's pager shows the page actually
			// displayed.
			VIEW_STATUS["PAGE"] = iPage.ToString();
			// With 25 rows and size 10, page 1 gives 25 > 20, so a next page exists; page 2 gives
			// 25 > 30, which is false.
			_HasNext = objAll.Count > (iPage + 1) * PageSize;
			ZZCOLUMN objZZCOLUMN = new ZZCOLUMN { Trans = Trans };
			// A fresh Wxf keeps a second Process from holding the rows of the first.
			Wxf = new Wxf();
			Wxf.XDeclareStart();
			foreach (AttributeMapping objMapping in objZZQLite.AttributeMappings) Wxf.XDeclare(objMapping);
			Wxf.XDeclareFinal();
			// Only the rows of the clamped page are copied, although the reading loop kept all of
			// them.
			foreach (object[] objRow in objAll.Skip(iPage * PageSize).Take(PageSize))
			{
				Wxf.AddNew();
				List<string> cKeys = new List<string>();
				for (int i = 0; i < objRow.Length; i++)
				{
					AttributeMapping objMapping = objZZQLite.AttributeMappings[i];
					Wxf[objMapping.Name] = objRow[i];
					// Looks up the table's primary keys to learn whether this column is a key
					// column.
					objZZCOLUMN.getDefault(objMapping.TableName, objMapping.ColumnName);
					// Each key column becomes Base64 of "COLUMN=value", and these are joined with
					// "|" below. This is the form Spliter reads with DecodeBase64 and its default
					// separators. Base64 stops a "|" inside a value from splitting the pair.
					if (objZZCOLUMN.PK_COLUMN_BIT) cKeys.Add(ZZGeneral.Base64Encoder(objMapping.ColumnName + "=" + objRow[i]));
				}
				// A row with no key columns gets an empty PK_DATA.
				Wxf.PK_DATA = string.Join("|", cKeys);
				Wxf.Update();
			}
		}
		internal void Write(HtmlTextWriter writer, ZZCaptions captions)
		{
			// Writes nothing unless rendering is on. When a view status is set, it must also be
			// one of the comma-separated STATUS_CODE values.
			if (!IsRender || (VIEW_STATUS_CODE != "" && !STATUS_CODE.Split(',').Contains(VIEW_STATUS_CODE))) return;
			writer.Write("<table class=\"list\"" + AComponent.Attr("id", Name) + "><tr>");
			// The headers are the label ids that Process stored, each captioned for this screen.
			foreach (string cLabel in _LabelIds)
				writer.Write("<th>" + HttpUtility.HtmlEncode(captions.Caption(UID_CODE, cLabel)) + "</th>");
			writer.Write("</tr>");
			for (int i = 0; i < Wxf.Rows.Count; i++)
			{
				// The row whose key data equals Pointer_Value is marked. Clicking a row raises
				// RETRIEVE;PICKUP with status VIEW and passes the row's key data as the event
				// options.
				writer.Write("<tr" + (Wxf.PK_DATAS[i] == Pointer_Value ? " class=\"marked\"" : "")
					+ AComponent.Attr("onclick", "ZZEvent('RETRIEVE;PICKUP','VIEW','" + Wxf.PK_DATAS[i] + "')") + ">");
				foreach (AttributeMapping objColumn in Wxf.Columns)
					writer.Write("<td>" + HttpUtility.HtmlEncode(AComponent.Show(Wxf.Rows[i][objColumn.Name])) + "</td>");
				writer.Write("</tr>");
			}
			int iPage = VIEW_STATUS.getInteger("PAGE");
			string cPage = "Txt_" + Name + "_PAGE";
			// The hidden input holds the page being shown. The pager buttons change it through
			// ZZPage and submit, and OnInit reads it back.
			writer.Write("</table><div class=\"pager\"><input type=\"hidden\"" + AComponent.Attr("name", cPage) + AComponent.Attr("id", cPage) + AComponent.Attr("value", iPage.ToString()) + ">");
			// The previous button appears only after the first page; the next button appears only
			// when Process found more rows.
			if (iPage > 0)
				writer.Write("<button type=\"button\"" + AComponent.Attr("onclick", "ZZPage('" + cPage + "'," + (iPage - 1) + ")") + ">" + HttpUtility.HtmlEncode(captions.Caption("btn_PAGE_PREV")) + "</button>");
			if (_HasNext)
				writer.Write("<button type=\"button\"" + AComponent.Attr("onclick", "ZZPage('" + cPage + "'," + (iPage + 1) + ")") + ">" + HttpUtility.HtmlEncode(captions.Caption("btn_PAGE_NEXT")) + "</button>");
			writer.Write("</div>");
		}
	}
}
