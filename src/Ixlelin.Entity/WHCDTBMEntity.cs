/*
 * Maps the WHCDTBM table's WH_CODE and ZSECURITY_RIGHT columns for CriteriaRetrieve; a NULL
 * ZSECURITY_RIGHT reads as 0.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// WHCDTBM: warehouses.
	/// </summary>
	public class WHCDTBMEntity : EntityObject
	{
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "WH_CODE")]
		public string WH_CODE { get; set; } = "";
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT { get; set; }
	}
}
