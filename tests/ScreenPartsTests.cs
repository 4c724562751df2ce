/*
 * Renders the UID08024A page through ScreenTest and checks the parts around the form. These are
 * paging of the header list, lookup narrowing it, hiding rows above the data right, code
 * datalists, a zzcdf user-defined field and a zzxdepend dependency.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Xunit;

namespace Ixlelin.UserPanel.Tests
{
	/// <summary>The screen's list, code lists, user-defined fields and dependencies.</summary>
	public class ScreenPartsTests : ScreenTest
	{
		private static string[] ListedNumbers(string page)
		{
			// Takes the first cell's text of each list row whose click raises RETRIEVE;PICKUP,
			// with the quotes HTML-encoded as the page writes them.
			return Regex.Matches(page, "RETRIEVE;PICKUP&#39;,&#39;VIEW&#39;,&#39;[^&]*&#39;\\)\"><td>([^<]*)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
		}

		[Fact]
		public void ListPagesThroughTheHeaders()
		{
			for (int i = 1; i <= 20; i++) Header("H" + i.ToString("00"));
			string cPage = Page("ZZLiveBlock", "DEMO");
			// A page holds 15 rows, so of 20 headers the first page shows H01 to H15 and links to
			// page 1.
			Assert.Equal(Enumerable.Range(1, 15).Select(i => "H" + i.ToString("00")), ListedNumbers(cPage));
			Assert.Contains("ZZPage(&#39;Txt_Wxf_PAGE&#39;,1)", cPage);
			cPage = Page("ZZLiveBlock", "DEMO", "IsPostBack", "YES", "Txt_MMRHDTM_MM_NO", "H01", "Txt_Wxf_PAGE", "1");
			// Page index 1 shows the remaining five, H16 to H20; it links back to 0 and offers no
			// page 2.
			Assert.Equal(Enumerable.Range(16, 5).Select(i => "H" + i.ToString("00")), ListedNumbers(cPage));
			Assert.Contains("ZZPage(&#39;Txt_Wxf_PAGE&#39;,0)", cPage);
			Assert.DoesNotContain("ZZPage(&#39;Txt_Wxf_PAGE&#39;,2)", cPage);
		}

		[Fact]
		public void LookupNarrowsTheListAndMarksTheShownRow()
		{
			Header("H1");
			Header("H2", remarks: "Steel rods");
			Header("H3", refx: "steel-9");
			string cPage = Page("ZZLiveBlock", "DEMO", "ZZEventArgs", "RETRIEVE;LOOKUP", "ZZEventStatus", "VIEW",
				"Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN", "Txt_Quick_Data", "steel");
			// ZZLOOKUP_ANY_COLUMN matches steel in H2's remarks and in H3's reference, and the
			// list narrows to those two.
			Assert.Equal(new[] { "H2", "H3" }, ListedNumbers(cPage));
			string cKey = new UID08024AE { MM_NO = "H2" }.PK_DATA;
			// The header on show, H2, gets the marked class, and its click carries its PK_DATA.
			Assert.Contains("<tr class=\"marked\" onclick=\"ZZEvent(&#39;RETRIEVE;PICKUP&#39;,&#39;VIEW&#39;,&#39;" + cKey + "&#39;)\"><td>H2</td>", cPage);
			cPage = Page("ZZLiveBlock", "DEMO", "ZZEventArgs", "RETRIEVE;LOOKUP", "ZZEventStatus", "VIEW",
				"Txt_Quick_Field", "MMRHDTM.REFX_NO", "Txt_Quick_Data", "steel");
			// Naming REFX_NO confines the lookup to that column, so H2's remarks no longer match.
			Assert.Equal(new[] { "H3" }, ListedNumbers(cPage));
		}

		[Fact]
		public void ListSuggestionsAndSearchHideHeadersAboveTheDataRight()
		{
			Header("H1");
			Header("H9", right: 90);
			string cPage = Page("ZZLiveBlock", "DEMO");
			Assert.Equal(new[] { "H1" }, ListedNumbers(cPage));
			Assert.Contains("<option value=\"H1\" label=\"REF\">", cPage);
			// H9's right of 90 is above the logon's, so it is missing from both the list and the
			// number box suggestions.
			Assert.DoesNotContain("<option value=\"H9\"", cPage);

			StreamContext objTrans = new StreamContext("Ixlelin");
			UID08024AM objModel = new UID08024AM { Trans = objTrans, ZZLiveBlock = "DEMO", ZZLOGON_ID = "ADMIN" };
			objModel.Initialize();
			XEventArgs objArgs = new XEventArgs { Top = 10 };
			objArgs.Data["T1"] = "MMRHDTM.REFX_NO";
			objArgs.Data["V1"] = "REF";
			Assert.Equal(new[] { "H1" }, objModel.Search(objArgs, new UID08024AE()).Wxf.Rows.Select(r => r["MMRHDTM.MM_NO"]));
			objTrans.Close();
		}

		[Fact]
		public void CodeBoxesOfferTheirCodesWithNames()
		{
			Header("H1");
			string cPage = Page("ZZLiveBlock", "DEMO");
			Assert.Contains("list=\"dl_Txt_MMRHDTM_COMP_CODE\"", cPage);
			// Each company code is offered with its name in a datalist tied to the box, followed
			// by the span that shows the chosen code's name.
			Assert.Contains("<datalist id=\"dl_Txt_MMRHDTM_COMP_CODE\"><option value=\"C01\" label=\"Head Office\"></option>"
				+ "<option value=\"C02\" label=\"Branch Office\"></option></datalist><span class=\"xref\" id=\"XREF_Txt_MMRHDTM_COMP_CODE\">", cPage);
			Assert.Contains("onblur=\"RefreshData(&#39;WH_CODE&#39;,&#39;XREF&#39;,&#39;Txt_MMRHDTM_WH_CODE&#39;);\"", cPage);
			Assert.Contains("<option value=\"R01\" label=\"Receipt\">", cPage);
			Assert.Contains("<option value=\"H1\" label=\"REF\">", cPage);
		}

		[Fact]
		public void UserDefinedFieldTakesItsPlaceAndDependencyEmptiesItsTarget()
		{
			Header("H1");
			Db.Execute("insert into zzcdf (uid_code, cdf_code, cdf_tp_code, status_code, column_nullable, label_id, cdf_name01, ordinal)"
				+ " values ('UID08024A', 'DUE', 'D', 'ADDNEW,UPDATE', 'NO', '', 'Due Date', 105500)");
			Db.Execute("insert into zzxdepend (uid_code, control_name, depend_name) values ('UID08024A', 'Txt_MMRHDTM_COMP_CODE', 'Txt_MMRHDTM_WH_CODE')");
			string cPage = Page("ZZLiveBlock", "DEMO", "ZZEventArgs", "DEFAULT", "ZZEventStatus", "ADDNEW", "Txt_CDF_DUE", "2026/12/31");
			int iTrans = cPage.IndexOf("name=\"Txt_MMRHDTM_TRANS_CODE\""), iDue = cPage.IndexOf("name=\"Txt_CDF_DUE\""), iWarehouse = cPage.IndexOf("name=\"Txt_MMRHDTM_WH_CODE\"");
			// The row's ordinal places the field after TRANS_CODE and before WH_CODE in the form.
			Assert.True(iTrans < iDue && iDue < iWarehouse);
			// column_nullable NO makes the field required, which the page shows with an asterisk.
			Assert.Contains("<th>Due Date<b class=\"req\">*</b></th>", cPage);
			Assert.Equal("2026/12/31", Value(cPage, "Txt_CDF_DUE"));
			// A status_code of ADDNEW,UPDATE keeps the field editable in ADDNEW, and the posted
			// 2026/12/31 survives the DEFAULT job.
			Assert.True(Editable(cPage, "Txt_CDF_DUE"));
			Assert.Contains(" placeholder=", cPage.Substring(iDue, cPage.IndexOf(">", iDue) - iDue));
			// The zzxdepend row reaches the page as a control and target pair in ZZDepends.
			Assert.Contains("ZZDepends=[[\"Txt_MMRHDTM_COMP_CODE\",\"Txt_MMRHDTM_WH_CODE\"]]", cPage);
		}
	}
}
