/*
 * Exercises the UID08024AM model job by job against the database, from numbering new headers to
 * posting stock and checking rights. One writeable StreamContext is shared, so a job's writes
 * reach Scalar only after Trans.Commit, and Dispose closes it so uncommitted work is dropped.
 * Validation and rights failures come back as entries in the entity's Exceptions, read through
 * Codes as Name:Logistic, while acting on a posted header throws LogisticException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Xunit;

namespace Ixlelin.UserPanel.Tests
{
	/// <summary>
	/// The model's jobs, called as the action calls them: a writeable StreamContext, the live
	/// block and logon, Initialize, the call, then Commit.
	/// </summary>
	public class ModelTests : TestDb, IDisposable
	{
		private StreamContext Trans = new StreamContext("Ixlelin") { Writeable = true };

		public void Dispose()
		{
			Trans.Close();
		}

		private UID08024AM Model(string logon = "ADMIN")
		{
			// Initialize must run after Trans, the live block and the logon are set and before any
			// job; each call gets a fresh model but reuses the one Trans.
			UID08024AM objModel = new UID08024AM { Trans = Trans, ZZLiveBlock = "DEMO", ZZLOGON_ID = logon };
			objModel.Initialize();
			return objModel;
		}
		private static UID08024AE NewHeader(string refx = "PO-1", string wh = "W01", string comp = "C01")
		{
			return new UID08024AE { COMP_CODE = comp, TRANS_CODE = "R01", WH_CODE = wh, TRANS_DATE = DateTime.Today, ODTP_CODE = "MR", REFX_NO = refx };
		}
		private UID08024AE Retrieve(string code, UID08024AE entity, string logon = "ADMIN")
		{
			return Model(logon).Retrieves(new XEventArgs { UDEF_CODE = code }, entity);
		}
		private static List<string> Codes(UID08024AE entity)
		{
			return entity.Exceptions.Select(e => e.Name + ":" + e.Logistic).ToList();
		}

		[Fact]
		public void AddNewNumbersStampsAndSavesAValidHeader()
		{
			UID08024AE objFirst = Model().AddNew(NewHeader());
			Trans.Commit();
			UID08024AE objSecond = Model().AddNew(NewHeader());
			Trans.Commit();
			UID08024AE objBranch = Model().AddNew(NewHeader(wh: "W02", comp: "C02"));
			Trans.Commit();
			Assert.Empty(objFirst.Exceptions);
			Assert.Empty(objBranch.Exceptions);
			Assert.Equal("MRC01000001", objFirst.MM_NO);
			Assert.Equal("MRC01000002", objSecond.MM_NO);
			// Numbers are ODTP_CODE + COMP_CODE + a six-digit count kept per company, so C02's
			// first header starts at 000001 while C01 reaches 000002.
			Assert.Equal("MRC02000001", objBranch.MM_NO);
			Assert.Equal(3L, Scalar("select count(*) from mmrhdtm"));
			Assert.Equal("Draft", objFirst.ODTP_STATUS);
			Assert.Equal("Verified", objFirst.DATA_STATUS_CODE);
			// The stored header carries the adding logon, the company as first security code and a
			// ZSECURITY_RIGHT of 50.
			Assert.Equal("Draft|ADMIN|C01|50", Scalar("select odtp_status || '|' || zadd_user || '|' || zsecurity_code1 || '|' || zsecurity_right from mmrhdtm where mm_no = 'MRC01000001'"));
		}

		[Fact]
		public void AddNewReportsMissingAndUnknownFieldsAndWritesNothing()
		{
			// A reference of one space counts as missing, not as a value.
			Assert.Equal(new[] { "REFX_NO:DataMiss" }, Codes(Model().AddNew(NewHeader(refx: " "))));
			Assert.Equal(new[] { "WH_CODE:DataNotFd" }, Codes(Model().AddNew(NewHeader(wh: "W99"))));
			Trans.Commit();
			Assert.Equal(0L, Scalar("select count(*) from mmrhdtm"));
			// A rejected header takes no number: zzhdkey stays empty, so the next valid header
			// still gets 000001.
			Assert.Equal(0L, Scalar("select count(*) from zzhdkey"));
		}

		[Fact]
		public void UpdateSavesChangesAndRefusesAPostedHeader()
		{
			Header("H1");
			UID08024AE objHeader = Retrieve("", new UID08024AE { MM_NO = "H1" });
			objHeader.REFX_NO = "changed";
			objHeader = Model().Update(objHeader);
			Trans.Commit();
			Assert.Empty(objHeader.Exceptions);
			Assert.Equal("changed|ADMIN", Scalar("select refx_no || '|' || zchg_user from mmrhdtm where mm_no = 'H1'"));

			Db.Execute("update mmrhdtm set odtp_status = 'C'");
			// Once odtp_status is C the header is posted, and Update throws instead of adding to
			// Exceptions.
			Assert.Equal("Posted", Assert.Throws<LogisticException>(() => Model().Update(objHeader)).Logistic);
		}

		[Fact]
		public void DeleteRemovesTheHeaderAndItsLines()
		{
			Header("H1");
			Header("H2");
			Db.Execute("insert into mmrdtlm (mm_no, mm_dt, item_no, trans_qty) values ('H1', '1', 'A', 1), ('H1', '2', 'B', 2), ('H2', '1', 'C', 3)");
			UID08024AE objHeader = Model().Delete(new UID08024AE { MM_NO = "H1" });
			Trans.Commit();
			Assert.Empty(objHeader.Exceptions);
			// Deleting H1 also removes its two mmrdtlm lines, while H2's line stays.
			Assert.Equal("H2", Scalar("select string_agg(mm_no, ',') from mmrhdtm"));
			Assert.Equal("H2", Scalar("select string_agg(mm_no, ',') from mmrdtlm"));
		}

		[Fact]
		public void RetrievesWalksInOrderAndHidesHeadersAboveTheRight()
		{
			Header("H1");
			Header("H2", remarks: "Steel rods");
			Header("H3");
			// H9 sits above ADMIN's data right, so every move skips it: LAST gives H3, not H9.
			Header("H9", right: 60);
			Assert.Equal("H1", Retrieve("FIRST", new UID08024AE()).MM_NO);
			Assert.Equal("H2", Retrieve("NEXT", new UID08024AE { MM_NO = "H1" }).MM_NO);
			Assert.Equal("H1", Retrieve("PREV", new UID08024AE { MM_NO = "H2" }).MM_NO);
			UID08024AE objLast = Retrieve("LAST", new UID08024AE());
			Assert.Equal("H3", objLast.MM_NO);
			Assert.Equal("Verified", objLast.DATA_STATUS_CODE);
			// Moving past the end reports DataEOF on MM_NO rather than returning an empty header.
			Assert.Equal(new[] { "MM_NO:DataEOF" }, Codes(Retrieve("NEXT", objLast)));

			XEventArgs objLookup = new XEventArgs { UDEF_CODE = "LOOKUP" };
			objLookup.Data["LOOKUP_DATA"] = "STEEL";
			// LOOKUP_COLUMN_NAME lists columns split by semicolons, and STEEL matches H2's remarks
			// without regard to case.
			objLookup.Data["LOOKUP_COLUMN_NAME"] = ";MMRHDTM.MM_NO;MMRHDTM.REFX_NO;MMRHDTM.MM_ODTP_RMKS";
			Assert.Equal("H2", Model().Retrieves(objLookup, new UID08024AE()).MM_NO);
		}

		[Fact]
		public void DefaultFillsBlanksAndKeepsGivenValues()
		{
			UID08024AE objHeader = Model().Default(new UID08024AE { WH_CODE = "W02" });
			// Blank fields take their defaults (C01 and today), the given W02 is kept, and
			// REFX_NO, which has no default, stays empty.
			Assert.Equal("C01", objHeader.COMP_CODE);
			Assert.Equal("W02", objHeader.WH_CODE);
			Assert.Equal(DateTime.Today, objHeader.TRANS_DATE);
			Assert.Equal("", objHeader.REFX_NO);
		}

		[Fact]
		public void SearchGivesTheFilteredRowsWithTheirKeys()
		{
			Header("H1", "W01");
			Header("H2", "W02");
			Header("H3", "W02");
			XEventArgs objArgs = new XEventArgs { Top = 10 };
			objArgs.Data["T1"] = "MMRHDTM.WH_CODE";
			objArgs.Data["V1"] = "W02";
			Wxf objWxf = Model().Search(objArgs, new UID08024AE()).Wxf;
			// Only the W02 headers come back, and each row's key is in PK_DATAS in the same order.
			Assert.Equal(new[] { "H2", "H3" }, objWxf.Rows.Select(r => r["MMRHDTM.MM_NO"]));
			Assert.Equal(new[] { new UID08024AE { MM_NO = "H2" }.PK_DATA, new UID08024AE { MM_NO = "H3" }.PK_DATA }, objWxf.PK_DATAS);
			// The row limit is the requested one, one row over it, also above ten.
			for (int i = 10; i < 22; i++) Header("X" + i);
			// There are 15 headers in all, yet a Top of 12 yields 13 rows, so the limit comes from
			// Top and not from the table size.
			Assert.Equal(13, Model().Search(new XEventArgs { Top = 12 }, new UID08024AE()).Wxf.Rows.Count);
		}

		[Fact]
		public void PostClosesTheHeaderAndBooksStockBySign()
		{
			Header("H1", trans: "R01");
			Header("H2", trans: "I01");
			// By the asserted sums, R01 books line quantities as given and I01 negates them: H1
			// gives two rows summing 5 + 3 = 8, and H2 gives one row of -4. Each row's BAT_NO
			// holds the header number.
			Db.Execute("insert into mmrdtlm (mm_no, mm_dt, item_no, trans_qty) values ('H1', '1', 'A', 5), ('H1', '2', 'B', 3), ('H2', '1', 'A', 4)");
			XEventArgs objPost = new XEventArgs { UDEF_CODE = "POSTED", Events = "USERDEF" };
			Model().UserDefine(objPost, new UID08024AE { MM_NO = "H1" });
			Model().UserDefine(objPost, new UID08024AE { MM_NO = "H2" });
			Trans.Commit();
			Assert.Equal("C,C", Scalar("select string_agg(odtp_status, ',') from mmrhdtm"));
			Assert.Equal("H1:2:8.0000,H2:1:-4.0000", Scalar("select string_agg(bat_no || ':' || n || ':' || q, ',' order by bat_no) from"
				+ " (select bat_no, count(*) n, sum(trans_qty) q from trantbm group by bat_no) t"));
			// A second post of H1 throws Posted, so the stock is not booked again.
			Assert.Equal("Posted", Assert.Throws<LogisticException>(() => Model().UserDefine(objPost, new UID08024AE { MM_NO = "H1" })).Logistic);
		}

		[Fact]
		public void RightsAreCheckedForEveryJob()
		{
			Header("H1", right: 0);
			// NOBODY lacks the access right, so even reading and searching are refused.
			Assert.Equal(new[] { "UID08024A:NotAccessRight" }, Codes(Retrieve("FIRST", new UID08024AE(), "NOBODY")));
			Assert.Equal(new[] { "UID08024A:NotAccessRight" }, Codes(Model("NOBODY").Search(new XEventArgs(), new UID08024AE())));
			Assert.Equal("H1", Retrieve("FIRST", new UID08024AE(), "CLERK").MM_NO);
			Assert.Equal(new[] { "UID08024A:NotAddnewRight" }, Codes(Model("CLERK").AddNew(NewHeader())));
			Assert.Equal(new[] { "UID08024A:NotUpdateRight" }, Codes(Model("CLERK").Update(new UID08024AE { MM_NO = "H1" })));
			Assert.Equal(new[] { "UID08024A:NotDeleteRight" }, Codes(Model("CLERK").Delete(new UID08024AE { MM_NO = "H1" })));
			// Posting needs the update right, and the status check after it shows that none of the
			// refused jobs wrote anything.
			Assert.Equal(new[] { "UID08024A:NotUpdateRight" }, Codes(Model("CLERK").UserDefine(new XEventArgs { UDEF_CODE = "POSTED" }, new UID08024AE { MM_NO = "H1" })));
			Assert.Equal("Draft", Scalar("select odtp_status from mmrhdtm"));
		}

		[Fact]
		public void QueryFiltersMatchOneColumnOrAnyListedColumn()
		{
			Header("H1", "W01", "AX");
			Header("H2", "W02", "B");
			Header("H3", "W02", "C", "ax here");
			Func<string, string, string, string> query = (key, columns, value) =>
			{
				ZZSQLStatement objStatement = new ZZSQLStatement { Trans = Trans };
				objStatement.Process("QID08024A");
				objStatement.oZZQLite.AddXWhereClause(key, columns, value);
				objStatement.oZZQLite.Make();
				QueryRows objRows = new QueryRows(Trans) { CommandText = objStatement.oZZQLite.SQLStatement };
				objRows.Open();
				List<string> cFound = new List<string>();
				for (; !objRows.EOF; objRows.MoveNext()) cFound.Add((string)objRows[0]);
				return string.Join(",", cFound);
			};
			Assert.Equal("H1", query("", "MMRHDTM.REFX_NO", "ax"));
			// ZZLOOKUP_ANY_COLUMN ORs the listed columns and skips the empty entries between
			// semicolons: AX matches H1's reference and ax here matches H3's remarks.
			Assert.Equal("H1,H3", query("ZZLOOKUP_ANY_COLUMN", ";MMRHDTM.REFX_NO;;MMRHDTM.MM_ODTP_RMKS;", "ax"));
			Assert.Equal("H1,H2,H3", query("", "MMRHDTM.REFX_NO", ""));
			// A column outside the query's own columns is refused with DataNotFd.
			Assert.Equal("DataNotFd", Assert.Throws<LogisticException>(() => query("", "ZZLIVEBLOCK.LOGON_ID", "x")).Logistic);
		}

		[Fact]
		public void SettingPrefersTheLogonsOwnRow()
		{
			Db.Execute("insert into zzsetting (logon_id, setting_code, setting_value) values ('ADMIN', 'ZZOrderByAsc', 'NO')");
			Assert.False(new ZZSetting { Trans = Trans, ZZLOGON_ID = "ADMIN" }.getBoolean("ZZOrderByAsc", "YES"));
			// Against a default of NO, a true result means a CLERK or general row says YES.
			// ADMIN's own NO wins because logon_id DESC puts it ahead of the '' row.
			Assert.True(new ZZSetting { Trans = Trans, ZZLOGON_ID = "CLERK" }.getBoolean("ZZOrderByAsc", "NO"));
			Assert.False(new ZZSetting { Trans = Trans }.getBoolean("NO_SUCH_SETTING", "NO"));
			Header("H1");
			Header("H2");
			// With ADMIN's ZZOrderByAsc at NO the order is reversed, so FIRST gives H2.
			Assert.Equal("H2", Retrieve("FIRST", new UID08024AE()).MM_NO);
		}
	}
}
