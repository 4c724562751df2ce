using System;
using System.Linq;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A code list: a datalist of the UGET query's rows, each valued by its ACTIVE_FIELD column
	/// and labelled with the others. RefreshData in the page shows the label of the typed code.
	/// </summary>
	public class WebBrowser
	{
		public string UGET_CODE { get; set; } = "";
		public string Data_Viewer { get; set; } = "";
		public string ACTIVE_FIELD { get; set; } = "";
		/// <summary>Set: the rows are limited to the data right of its logon.</summary>
		public string ZZLiveBlock { get; set; } = "";

		internal void Write(HtmlTextWriter writer, StreamContext trans, string name)
		{
			ZZSQLStatement objStatement = new ZZSQLStatement { Trans = trans, ZZLiveBlock = ZZLiveBlock };
			objStatement.Process(UGET_CODE);
			objStatement.oZZQLite.Make();
			QueryRows objRows = new QueryRows(trans) { CommandText = objStatement.oZZQLite.SQLStatement };
			objRows.Open();
			int iColumns = objStatement.oZZQLite.AttributeMappings.Count;
			int iActive = Math.Max(0, objStatement.oZZQLite.AttributeMappings.FindIndex(m => m.Name.Equals(ACTIVE_FIELD, StringComparison.OrdinalIgnoreCase)));
			writer.Write("<datalist" + AComponent.Attr("id", "dl_" + name) + ">");
			for (; !objRows.EOF; objRows.MoveNext())
			{
				writer.Write("<option" + AComponent.Attr("value", AComponent.Show(objRows[iActive]))
					+ AComponent.Attr("label", string.Join(" ", Enumerable.Range(0, iColumns).Where(i => i != iActive).Select(i => AComponent.Show(objRows[i]))))
					+ "></option>");
			}
			objRows.Close();
			writer.Write("</datalist>");
		}
	}
}
