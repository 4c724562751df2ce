/*
 * Records a stock movement. The caller sets the properties and the StreamContext in Trans, then
 * calls one of the two public methods. The row is written through that context, so it is kept or
 * dropped with the caller's other work on it.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.UserDefine
{
	/// <summary>
	/// A stock transaction: each call inserts one TRANTBM row, with the quantities as given
	/// (IncreaseTransaction) or negated (DecreaseTransaction).
	/// </summary>
	public class ZZTRANTBM
	{
		public StreamContext Trans { get; set; }
		public string ZZLOGON_ID { get; set; } = "";
		public string ZZLiveBlock { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		public string TRANS_CODE { get; set; } = "";
		public string TRANS_TP_CODE { get; set; } = "";
		public DateTime TRANS_DATE { get; set; }
		public string WH_CODE { get; set; } = "";
		public string ITEM_NO { get; set; } = "";
		public decimal TRANS_QTY { get; set; }
		public decimal TRANS_QTY2 { get; set; }
		public string CCY_CODE { get; set; } = "";
		public decimal XCHG_RATE { get; set; }
		public decimal UNIT_PRICE { get; set; }
		public string REFX_NO { get; set; } = "";
		public string TRANS_UDFX1 { get; set; } = "";
		public string TRANS_UDFX2 { get; set; } = "";
		public string TRANS_UDFX3 { get; set; } = "";
		public string TRANS_UDFX4 { get; set; } = "";
		public string TRANS_UDFX5 { get; set; } = "";
		public string TRANS_UDFX6 { get; set; } = "";
		public string BAT_NO { get; set; } = "";
		public string BAT_DT { get; set; } = "";

		public void IncreaseTransaction()
		{
			Insert(1);
		}
		public void DecreaseTransaction()
		{
			Insert(-1);
		}
		/// <summary>
		/// Only TRANS_QTY and TRANS_QTY2 take the sign; price, rate and the other fields go in
		/// unchanged. For example, an issue of 4 at 2.50 stores -4 at 2.50.
		/// </summary>
		private void Insert(int sign)
		{
			// Values bind by position to @p0 to @p20, so a new column must go in at the same place
			// in both lists. zadd_date comes from the database clock and zadd_user from
			// ZZLOGON_ID.
			Trans.Execute("INSERT INTO trantbm (trans_code, trans_tp_code, trans_date, wh_code, item_no, trans_qty, trans_qty2, ccy_code, xchg_rate,"
				+ " unit_price, refx_no, trans_udfx1, trans_udfx2, trans_udfx3, trans_udfx4, trans_udfx5, trans_udfx6, bat_no, bat_dt, uid_code, zadd_date, zadd_user)"
				+ " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, now(), @p20)",
				TRANS_CODE, TRANS_TP_CODE, TRANS_DATE, WH_CODE, ITEM_NO, sign * TRANS_QTY, sign * TRANS_QTY2, CCY_CODE, XCHG_RATE,
				UNIT_PRICE, REFX_NO, TRANS_UDFX1, TRANS_UDFX2, TRANS_UDFX3, TRANS_UDFX4, TRANS_UDFX5, TRANS_UDFX6, BAT_NO, BAT_DT, UID_CODE, ZZLOGON_ID);
		}
	}
}
