/*
 * Drives the UID08024A page request by request through ScreenTest, all in one session, and reads
 * the rendered HTML. The tests cover opening, browsing, adding with defaults and validation,
 * editing, deleting, posting, picking, lookup with the tab return, and what rights show or refuse.
 * Each request's values stand for a posted form, with ZZEventArgs naming the job and ZZEventStatus
 * the mode the page moves to when the job succeeds.
 */
using System;
using Xunit;

namespace Ixlelin.UserPanel.Tests
{
	public class ScreenTests : ScreenTest
	{
		[Fact]
		public void OpenShowsTheFirstHeaderOrTheLinkedOne()
		{
			Header("H1", refx: "R-1");
			Header("H2");
			string cPage = Page("ZZLiveBlock", "DEMO");
			Assert.Equal("H1", Value(cPage, "Txt_MMRHDTM_MM_NO"));
			Assert.Equal("R-1", Value(cPage, "Txt_MMRHDTM_REFX_NO"));
			Assert.Contains("<th>Reference No.<b class=\"req\">*</b></th>", cPage);
			// In plain view the fields are read-only, while the required asterisk still shows.
			Assert.False(Editable(cPage, "Txt_MMRHDTM_REFX_NO"));
			foreach (string cButton in new[] { "btn_EDIT", "btn_DELETE", "btn_POST", "btn_NEW" })
				Assert.Contains("name=\"" + cButton + "\"", cPage);
			Assert.DoesNotContain("name=\"btn_SAVE\"", cPage);
			// Viewing leaves ZZVIEW_STATUS_CODE empty, while ADDNEW and UPDATE set it.
			Assert.Equal("", Value(cPage, "ZZVIEW_STATUS_CODE"));
			// lnk_MMRHDTM_MM_NO opens that header instead of the first.
			Assert.Equal("H2", Value(Page("ZZLiveBlock", "DEMO", "lnk_MMRHDTM_MM_NO", "H2"), "Txt_MMRHDTM_MM_NO"));
		}

		[Fact]
		public void BrowseMovesToTheNextHeaderAndStopsAtTheEnd()
		{
			Header("H1");
			Header("H2");
			string cPage = Page("ZZLiveBlock", "DEMO", "IsPostBack", "YES", "ZZEventArgs", "RETRIEVE;NEXT", "ZZEventStatus", "VIEW", "Txt_MMRHDTM_MM_NO", "H1");
			Assert.Equal("H2", Value(cPage, "Txt_MMRHDTM_MM_NO"));
			cPage = Page("ZZLiveBlock", "DEMO", "IsPostBack", "YES", "ZZEventArgs", "RETRIEVE;NEXT", "ZZEventStatus", "VIEW", "Txt_MMRHDTM_MM_NO", "H2");
			// NEXT from the last header shows a message instead of moving.
			Assert.Contains("This is the last record", cPage);
		}

		[Fact]
		public void NewGivesDefaultsAndSaveAddsTheHeaderOrKeepsTheInput()
		{
			string cPage = Page("ZZLiveBlock", "DEMO", "ZZEventArgs", "DEFAULT", "ZZEventStatus", "ADDNEW");
			Assert.Equal("ADDNEW", Value(cPage, "ZZVIEW_STATUS_CODE"));
			Assert.Equal("C01", Value(cPage, "Txt_MMRHDTM_COMP_CODE"));
			Assert.Equal("W01", Value(cPage, "Txt_MMRHDTM_WH_CODE"));
			// Defaults fill the blank fields with C01, W01 and today's date in yyyy/MM/dd.
			Assert.Equal(DateTime.Today.ToString("yyyy/MM/dd"), Value(cPage, "Txt_MMRHDTM_TRANS_DATE"));
			Assert.True(Editable(cPage, "Txt_MMRHDTM_REFX_NO"));
			Assert.Contains("name=\"btn_SAVE\"", cPage);

			string[] cFields = { "ZZLiveBlock", "DEMO", "ZZVIEW_STATUS_CODE", "ADDNEW", "ZZEventArgs", "ADDNEW", "ZZEventStatus", "VIEW",
				"Txt_MMRHDTM_COMP_CODE", "C01", "Txt_MMRHDTM_TRANS_CODE", "R01", "Txt_MMRHDTM_WH_CODE", "W01", "Txt_MMRHDTM_TRANS_DATE", "2026/12/01",
				"Txt_MMRHDTM_ODTP_CODE", "MR", "Txt_MMRHDTM_VEN_CODE", "V7", "Txt_MMRHDTM_REFX_NO", "PO-9" };
			cPage = Page(cFields);
			// The saved header gets the first number, MR + C01 + 000001, and the page returns to
			// VIEW.
			Assert.Equal("MRC01000001", Value(cPage, "Txt_MMRHDTM_MM_NO"));
			Assert.Equal("VIEW", Value(cPage, "ZZVIEW_STATUS_CODE"));
			// The date typed as 2026/12/01 is stored as a date, which the database prints as
			// 2026-12-01.
			Assert.Equal("PO-9|2026-12-01", Scalar("select refx_no || '|' || trans_date from mmrhdtm where mm_no = 'MRC01000001'"));

			cFields[cFields.Length - 1] = "";
			cPage = Page(cFields);
			// The blank reference is refused: the page stays in ADDNEW, keeps the typed fields
			// such as V7, and writes no second row.
			Assert.Contains("Please fill in REFX_NO", cPage);
			Assert.Equal("ADDNEW", Value(cPage, "ZZVIEW_STATUS_CODE"));
			Assert.Equal("V7", Value(cPage, "Txt_MMRHDTM_VEN_CODE"));
			Assert.Equal(1L, Scalar("select count(*) from mmrhdtm"));
		}

		[Fact]
		public void EditOpensTheFormAndSaveChangesTheHeader()
		{
			Header("H1", refx: "old");
			string cPage = Page("ZZLiveBlock", "DEMO", "ZZEventArgs", "RETRIEVE;", "ZZEventStatus", "UPDATE", "Txt_MMRHDTM_MM_NO", "H1");
			Assert.Equal("UPDATE", Value(cPage, "ZZVIEW_STATUS_CODE"));
			Assert.True(Editable(cPage, "Txt_MMRHDTM_REFX_NO"));
			// UPDATE opens the reference for change but leaves the company locked.
			Assert.False(Editable(cPage, "Txt_MMRHDTM_COMP_CODE"));
			// The save posts the whole form, sending back the shown date unchanged along with a
			// new reference and warehouse.
			Page("ZZLiveBlock", "DEMO", "ZZVIEW_STATUS_CODE", "UPDATE", "ZZEventArgs", "UPDATE", "ZZEventStatus", "VIEW",
				"Txt_MMRHDTM_MM_NO", "H1", "Txt_MMRHDTM_COMP_CODE", "C01", "Txt_MMRHDTM_ODTP_STATUS", "Draft", "Txt_MMRHDTM_TRANS_CODE", "R01",
				"Txt_MMRHDTM_WH_CODE", "W02", "Txt_MMRHDTM_TRANS_DATE", Value(cPage, "Txt_MMRHDTM_TRANS_DATE"), "Txt_MMRHDTM_ODTP_CODE", "MR",
				"Txt_MMRHDTM_REFX_NO", "new");
			// The change is stored with ADMIN as zchg_user.
			Assert.Equal("new|W02|ADMIN", Scalar("select refx_no || '|' || wh_code || '|' || zchg_user from mmrhdtm"));
		}

		[Fact]
		public void DeleteRemovesTheHeaderAndShowsTheNext()
		{
			Header("H1");
			Header("H2");
			string cPage = Page("ZZLiveBlock", "DEMO", "ZZEventArgs", "DELETE", "ZZEventStatus", "VIEW", "Txt_MMRHDTM_MM_NO", "H1");
			// After H1 is deleted the page shows the next header, H2.
			Assert.Equal("H2", Value(cPage, "Txt_MMRHDTM_MM_NO"));
			Assert.Equal("H2", Scalar("select string_agg(mm_no, ',') from mmrhdtm"));
		}

		[Fact]
		public void PostIsCommittedAndASecondPostIsRefused()
		{
			Header("H1", trans: "I01");
			Db.Execute("insert into mmrdtlm (mm_no, mm_dt, item_no, trans_qty) values ('H1', '1', 'A', 2)");
			Page("ZZLiveBlock", "DEMO", "ZZEventArgs", "USERDEF;POSTED", "ZZEventStatus", "VIEW", "Txt_MMRHDTM_MM_NO", "H1");
			// Scalar sees the post, so the page committed it; I01 books the line's quantity of 2
			// as -2.
			Assert.Equal("C|-2.0000", Scalar("select odtp_status || '|' || (select sum(trans_qty) from trantbm) from mmrhdtm"));
			string cPage = Page("ZZLiveBlock", "DEMO", "ZZEventArgs", "USERDEF;POSTED", "ZZEventStatus", "VIEW", "Txt_MMRHDTM_MM_NO", "H1");
			Assert.Contains("The record is posted and can no longer be changed", cPage);
			// After the refusal there is still one trantbm row, so nothing is booked twice.
			Assert.Equal(1L, Scalar("select count(*) from trantbm"));
		}

		[Fact]
		public void PickOpensTheHeaderOfTheKeyData()
		{
			Header("H1");
			Header("H2");
			// ZZEventOpts carries the picked row's PK_DATA, as the list's click does.
			string cPage = Page("ZZLiveBlock", "DEMO", "ZZEventArgs", "RETRIEVE;PICKUP", "ZZEventStatus", "VIEW", "ZZEventOpts", new UID08024AE { MM_NO = "H2" }.PK_DATA);
			Assert.Equal("H2", Value(cPage, "Txt_MMRHDTM_MM_NO"));
		}

		[Fact]
		public void LookupFindsTheHeaderAndTheTabComesBackToIt()
		{
			Header("H1");
			Header("H2", remarks: "Steel rods");
			Header("H3");
			string cPage = Page("ZZLiveBlock", "DEMO", "ZZEventArgs", "RETRIEVE;LOOKUP", "ZZEventStatus", "VIEW",
				"Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN", "Txt_Quick_Data", "steel");
			Assert.Equal("H2", Value(cPage, "Txt_MMRHDTM_MM_NO"));
			Page("ZZLiveBlock", "DEMO", "ZZEventArgs", "RETRIEVE;FIRST", "ZZEventStatus", "VIEW");
			// The move to H1 between the lookup and ACTIVETAB shows that the tab returns to the
			// last shown header and restores the lookup fields.
			cPage = Page("ZZLiveBlock", "DEMO", "ZZEventArgs", "RETRIEVE;ACTIVETAB", "ZZEventStatus", "VIEW");
			Assert.Equal("H1", Value(cPage, "Txt_MMRHDTM_MM_NO"));
			Assert.Equal("steel", Value(cPage, "Txt_Quick_Data"));
			Assert.Equal("ZZLOOKUP_ANY_COLUMN", Value(cPage, "Txt_Quick_Field"));

			// A lookup without a column searches MM_NO, and the tab then restores no column.
			Page("ZZLiveBlock", "DEMO", "ZZEventArgs", "RETRIEVE;LOOKUP", "ZZEventStatus", "VIEW", "Txt_Quick_Data", "H3");
			cPage = Page("ZZLiveBlock", "DEMO", "ZZEventArgs", "RETRIEVE;ACTIVETAB", "ZZEventStatus", "VIEW");
			Assert.Equal("H3", Value(cPage, "Txt_MMRHDTM_MM_NO"));
			Assert.Equal("ZZLOOKUP_ANY_COLUMN", Value(cPage, "Txt_Quick_Field"));
		}

		[Fact]
		public void RightsDecideWhatIsShownAndAllowed()
		{
			Header("H1", right: 0);
			string cPage = Page("ZZLiveBlock", "DEMO");
			// DEMO sees the security and audit fields on a header with right 0.
			Assert.Contains("Security Code 1", cPage);
			Assert.Contains("Added By", cPage);
			cPage = Page("ZZLiveBlock", "CLERK");
			// CLERK can open H1, but the page leaves out the security and added-by fields.
			Assert.Equal("H1", Value(cPage, "Txt_MMRHDTM_MM_NO"));
			Assert.DoesNotContain("Security Code 1", cPage);
			Assert.DoesNotContain("Added By", cPage);
			cPage = Page("ZZLiveBlock", "CLERK", "ZZVIEW_STATUS_CODE", "ADDNEW", "ZZEventArgs", "ADDNEW", "ZZEventStatus", "VIEW");
			Assert.Contains("You have no right to add records", cPage);
			// Without the access right the whole screen is refused.
			Assert.Contains("You have no right to open this screen", Page("ZZLiveBlock", "NOBODY"));
		}
	}
}
