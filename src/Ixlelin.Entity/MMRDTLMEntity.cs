/*
 * Maps the MMRDTLM table to properties that CriteriaRetrieve and StreamContext read by reflection.
 * The mapped properties, in the order reflection returns them, become the columns of selects,
 * inserts and updates. Fill converts each read value to the property's type.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// MMRDTLM: movement lines, keyed by MM_NO and MM_DT.
	/// </summary>
	public class MMRDTLMEntity : EntityObject
	{
		/// <summary>
		/// Keys come from the database catalogue, not from this attribute; each key column needs a
		/// mapped property, or Keys throws.
		/// </summary>
		[AttributeMapping(TableName = "MMRDTLM", ColumnName = "MM_NO")]
		public string MM_NO { get; set; } = "";
		[AttributeMapping(TableName = "MMRDTLM", ColumnName = "MM_DT")]
		public string MM_DT { get; set; } = "";
		[AttributeMapping(TableName = "MMRDTLM", ColumnName = "ITEM_NO")]
		public string ITEM_NO { get; set; } = "";
		/// <summary>
		/// A NULL reads as 0, and a save writes 0 back, since Run turns only null and
		/// DateTime.MinValue into NULL.
		/// </summary>
		[AttributeMapping(TableName = "MMRDTLM", ColumnName = "TRANS_QTY")]
		public decimal TRANS_QTY { get; set; }
		[AttributeMapping(TableName = "MMRDTLM", ColumnName = "TRANS_QTY2")]
		public decimal TRANS_QTY2 { get; set; }
		[AttributeMapping(TableName = "MMRDTLM", ColumnName = "XCHG_RATE")]
		public decimal XCHG_RATE { get; set; }
		[AttributeMapping(TableName = "MMRDTLM", ColumnName = "UNIT_PRICE")]
		public decimal UNIT_PRICE { get; set; }
		/// <summary>
		/// A NULL reads as "" and is saved back as "", not NULL.
		/// </summary>
		[AttributeMapping(TableName = "MMRDTLM", ColumnName = "CCY_CODE")]
		public string CCY_CODE { get; set; } = "";
		[AttributeMapping(TableName = "MMRDTLM", ColumnName = "REFX_NO")]
		public string REFX_NO { get; set; } = "";
		[AttributeMapping(TableName = "MMRDTLM", ColumnName = "TRANS_UDFX1")]
		public string TRANS_UDFX1 { get; set; } = "";
		[AttributeMapping(TableName = "MMRDTLM", ColumnName = "TRANS_UDFX2")]
		public string TRANS_UDFX2 { get; set; } = "";
		[AttributeMapping(TableName = "MMRDTLM", ColumnName = "TRANS_UDFX3")]
		public string TRANS_UDFX3 { get; set; } = "";
		[AttributeMapping(TableName = "MMRDTLM", ColumnName = "TRANS_UDFX4")]
		public string TRANS_UDFX4 { get; set; } = "";
		[AttributeMapping(TableName = "MMRDTLM", ColumnName = "TRANS_UDFX5")]
		public string TRANS_UDFX5 { get; set; } = "";
		[AttributeMapping(TableName = "MMRDTLM", ColumnName = "TRANS_UDFX6")]
		public string TRANS_UDFX6 { get; set; } = "";
	}
}
