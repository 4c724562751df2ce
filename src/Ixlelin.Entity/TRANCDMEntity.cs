using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// TRANCDM: transaction codes; SIGN_CODE D is stock in, C stock out.
	/// </summary>
	public class TRANCDMEntity : EntityObject
	{
		[AttributeMapping(TableName = "TRANCDM", ColumnName = "TRANS_CODE")]
		public string TRANS_CODE { get; set; } = "";
		[AttributeMapping(TableName = "TRANCDM", ColumnName = "SIGN_CODE")]
		public string SIGN_CODE { get; set; } = "";
		[AttributeMapping(TableName = "TRANCDM", ColumnName = "ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT { get; set; }
	}
}
