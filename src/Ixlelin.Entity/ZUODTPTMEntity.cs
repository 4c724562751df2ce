/*
 * Maps the ZUODTPTM table's ODTP_CODE and ZSECURITY_RIGHT columns for CriteriaRetrieve; a NULL
 * ZSECURITY_RIGHT reads as 0.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// ZUODTPTM: order types.
	/// </summary>
	public class ZUODTPTMEntity : EntityObject
	{
		[AttributeMapping(TableName = "ZUODTPTM", ColumnName = "ODTP_CODE")]
		public string ODTP_CODE { get; set; } = "";
		[AttributeMapping(TableName = "ZUODTPTM", ColumnName = "ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT { get; set; }
	}
}
