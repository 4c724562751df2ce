/*
 * Maps the ZNCOMPTM table's COMP_CODE and ZSECURITY_RIGHT columns for CriteriaRetrieve; a NULL
 * ZSECURITY_RIGHT reads as 0.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// ZNCOMPTM: companies.
	/// </summary>
	public class ZNCOMPTMEntity : EntityObject
	{
		[AttributeMapping(TableName = "ZNCOMPTM", ColumnName = "COMP_CODE")]
		public string COMP_CODE { get; set; } = "";
		[AttributeMapping(TableName = "ZNCOMPTM", ColumnName = "ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT { get; set; }
	}
}
