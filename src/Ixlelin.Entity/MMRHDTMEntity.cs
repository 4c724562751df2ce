/*
 * Maps the MMRHDTM table, whose rows CriteriaRetrieve selects and StreamContext fills, updates,
 * inserts or deletes by reflection. Strings, dates and the integer column each read NULL in their
 * own way through Fill. The key clause for update and delete is built from the catalogue's
 * primary-key columns, each of which must match one of these mappings.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// MMRHDTM: movement headers, with their system columns.
	/// </summary>
	public class MMRHDTMEntity : EntityObject
	{
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "MM_NO")]
		public string MM_NO { get; set; } = "";
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "COMP_CODE")]
		public string COMP_CODE { get; set; } = "";
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "ODTP_STATUS")]
		public string ODTP_STATUS { get; set; } = "";
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "TRANS_CODE")]
		public string TRANS_CODE { get; set; } = "";
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "WH_CODE")]
		public string WH_CODE { get; set; } = "";
		/// <summary>
		/// A NULL reads as DateTime.MinValue, and Run writes MinValue back as NULL, so an unset
		/// date round-trips as NULL.
		/// </summary>
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "TRANS_DATE")]
		public DateTime TRANS_DATE { get; set; }
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "ODTP_CODE")]
		public string ODTP_CODE { get; set; } = "";
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "VEN_CODE")]
		public string VEN_CODE { get; set; } = "";
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "REFX_NO")]
		public string REFX_NO { get; set; } = "";
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "MM_ODTP_RMKS")]
		public string MM_ODTP_RMKS { get; set; } = "";
		/// <summary>
		/// SaveChanges writes whatever this holds; left at its default, it goes to the database as
		/// NULL.
		/// </summary>
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "ZADD_DATE")]
		public DateTime ZADD_DATE { get; set; }
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "ZCHG_DATE")]
		public DateTime ZCHG_DATE { get; set; }
		/// <summary>
		/// A NULL reads as "" and is saved back as "", not NULL.
		/// </summary>
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "ZADD_USER")]
		public string ZADD_USER { get; set; } = "";
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "ZCHG_USER")]
		public string ZCHG_USER { get; set; } = "";
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "ZSECURITY_CODE1")]
		public string ZSECURITY_CODE1 { get; set; } = "";
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "ZSECURITY_CODE2")]
		public string ZSECURITY_CODE2 { get; set; } = "";
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "ZSECURITY_CODE3")]
		public string ZSECURITY_CODE3 { get; set; } = "";
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "ZSECURITY_CODE4")]
		public string ZSECURITY_CODE4 { get; set; } = "";
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "ZSECURITY_CODE5")]
		public string ZSECURITY_CODE5 { get; set; } = "";
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "ZSECURITY_CODE6")]
		public string ZSECURITY_CODE6 { get; set; } = "";
		/// <summary>
		/// A NULL reads as 0 and a save writes 0, not NULL.
		/// </summary>
		[AttributeMapping(TableName = "MMRHDTM", ColumnName = "ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT { get; set; }
	}
}
