/*
 * Checks the data layer against a real database: how Condition trees become filters, saving,
 * finding and deleting by key, how NULL columns read back, what a writeable StreamContext keeps,
 * and XConvert's date text.
 */
using System;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework.Util;
using Xunit;

namespace Ixlelin.UserPanel.Tests
{
	public class DataLayerTests : TestDb
	{
		[Fact]
		public void ConditionAndsTermsOrsChildrenAndLeavesOutEmptyChildren()
		{
			Header("H1", "W01", "A");
			Header("H2", "W02", "A");
			Header("H3", "W02", "B");
			Header("H4", "W02", "C");
			CriteriaRetrieve objCriteria = new CriteriaRetrieve(typeof(MMRHDTMEntity));
			Condition objCondition = objCriteria.NewCondition();
			// The top condition's terms are ANDed and its children ORed, so the filter reads
			// WH_CODE = W02 AND (REFX_NO = A OR MM_NO = H3). H2 passes by its reference and H3 by
			// its number; H1 fails the warehouse and H4 fails both children.
			objCondition.Equals("WH_CODE", "W02");
			objCondition.NewCondition().Equals("REFX_NO", "A");
			objCondition.NewCondition().Equals("MMRHDTM.MM_NO", "H3");
			// This child has an empty column and must be left out, so it neither widens nor breaks
			// the filter.
			objCondition.NewCondition().Expression("", "anything");
			objCriteria.OrderBy("MM_NO", true);
			Assert.Equal(new[] { "H2", "H3" }, Db.RetrieveEntitys<MMRHDTMEntity>(objCriteria).Select(e => e.MM_NO));
		}

		[Fact]
		public void ExpressionMatchesTableColumnWithoutCaseAndRejectsUnmappedColumns()
		{
			Header("H1", remarks: "Steel Bars");
			Header("H2", remarks: "Copper");
			CriteriaRetrieve objCriteria = new CriteriaRetrieve(typeof(MMRHDTMEntity));
			Condition objCondition = objCriteria.NewCondition();
			// The match ignores case, so steel finds Steel Bars but not Copper, and the column may
			// carry its table name.
			objCondition.Expression("MMRHDTM.MM_ODTP_RMKS", "steel");
			Assert.Equal("H1", ((MMRHDTMEntity)Db.RetrieveEntity(objCriteria)).MM_NO);

			LogisticException objError = Assert.Throws<LogisticException>(() => objCondition.Expression("NO_SUCH_COLUMN", "x"));
			Assert.Equal("DataNotFd", objError.Logistic);
			// A column of another table counts as unmapped for this entity, just as an unknown one
			// does.
			Assert.Throws<LogisticException>(() => objCondition.Expression("WHCDTBM.WH_CODE", "x"));
		}

		[Fact]
		public void SaveChangesInsertsThenUpdatesAndRetrieveEntityFindsByKey()
		{
			MMRHDTMEntity objHeader = new MMRHDTMEntity { MM_NO = "H1", REFX_NO = "first", TRANS_DATE = new DateTime(2026, 3, 4) };
			Db.SaveChanges(objHeader);
			Assert.True(objHeader.Verified);
			objHeader.REFX_NO = "second";
			Db.SaveChanges(objHeader);
			// Still one row: the second SaveChanges on the same key updates rather than inserts.
			Assert.Equal(1L, Scalar("select count(*) from mmrhdtm"));

			MMRHDTMEntity objFound = new MMRHDTMEntity { MM_NO = "H1" };
			Db.RetrieveEntity(objFound);
			Assert.True(objFound.Verified);
			Assert.Equal("second", objFound.REFX_NO);
			Assert.Equal(new DateTime(2026, 3, 4), objFound.TRANS_DATE);

			MMRHDTMEntity objMissing = new MMRHDTMEntity { MM_NO = "H9" };
			Db.RetrieveEntity(objMissing);
			// A key with no row leaves Verified false rather than throwing.
			Assert.False(objMissing.Verified);

			Db.DeleteEntity(objFound);
			Assert.Equal(0L, Scalar("select count(*) from mmrhdtm"));
		}

		[Fact]
		public void NullReadsAsEmptyValues()
		{
			Db.Execute("insert into mmrhdtm (mm_no, comp_code, trans_date, zadd_date) values ('H1', null, null, null)");
			Db.Execute("insert into mmrdtlm (mm_no, mm_dt, item_no, trans_qty) values ('H1', '1', null, null)");
			MMRHDTMEntity objHeader = new MMRHDTMEntity { MM_NO = "H1" };
			Db.RetrieveEntity(objHeader);
			Assert.Equal("", objHeader.COMP_CODE);
			// NULL dates read as DateTime.MinValue, the value XConvert prints as an empty string.
			Assert.Equal(DateTime.MinValue, objHeader.TRANS_DATE);
			Assert.Equal(DateTime.MinValue, objHeader.ZADD_DATE);
			MMRDTLMEntity objLine = Db.RetrieveEntitys<MMRDTLMEntity>(new CriteriaRetrieve(typeof(MMRDTLMEntity))).Single();
			Assert.Equal("", objLine.ITEM_NO);
			Assert.Equal(0m, objLine.TRANS_QTY);
		}

		[Fact]
		public void WriteableContextKeepsOnlyWhatIsCommitted()
		{
			StreamContext objTrans = new StreamContext("Ixlelin") { Writeable = true };
			objTrans.SaveChanges(new MMRHDTMEntity { MM_NO = "H1" });
			// The uncommitted row is not seen by Scalar; only H1, committed before H2 was saved,
			// survives Close.
			Assert.Equal(0L, Scalar("select count(*) from mmrhdtm"));
			objTrans.Commit();
			objTrans.SaveChanges(new MMRHDTMEntity { MM_NO = "H2" });
			objTrans.Close();
			Assert.Equal("H1", Scalar("select string_agg(mm_no, ',') from mmrhdtm"));
		}

		[Fact]
		public void XConvertDateTextRoundTrips()
		{
			XConvert objConvert = new XConvert();
			DateTime dtValue = objConvert.ToDateTime("2026/12/14");
			Assert.Equal(new DateTime(2026, 12, 14), dtValue);
			Assert.Equal("2026/12/14", objConvert.ToString(dtValue));
			Assert.Equal(dtValue, objConvert.ToDateTime("2026-12-14"));
			// Day-first dotted text is not parsed and gives MinValue instead of throwing.
			Assert.Equal(DateTime.MinValue, objConvert.ToDateTime("14.12.2026"));
			Assert.Equal("", objConvert.ToString(DateTime.MinValue));
			Assert.Equal("2026/12/14 08:05:09", objConvert.ToDateTimeString(new DateTime(2026, 12, 14, 8, 5, 9)));
		}
	}
}
