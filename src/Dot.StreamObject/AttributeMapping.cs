using System;

namespace Dot.StreamObject
{
	/// <summary>
	/// Maps an entity property to a table column. Name is the "TABLE.COLUMN" name used by query
	/// definitions and grids.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		public string TableName { get; set; } = "";
		public string ColumnName { get; set; } = "";
		public string Name { get; set; } = "";
	}
}
