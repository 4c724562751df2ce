/*
 * Builds a parameterised SELECT over the mapped properties of one entity type. The constructor
 * collects the properties that carry AttributeMapping and takes the table from the first of them.
 * NewCondition and OrderBy check each column against that table. Sql then joins conditions, order
 * and limit, appending each value to the caller's list in the order of its @pN.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Dot.StreamObject
{
	/// <summary>
	/// A select on the table of an entity type: its conditions (ANDed), order and row limit.
	/// </summary>
	public class CriteriaRetrieve
	{
		internal Type EntityType;
		internal string TableName;
		internal List<PropertyInfo> Properties;
		private List<Condition> _Conditions = new List<Condition>();
		private List<string> _OrderBy = new List<string>();

		/// <summary>0 means all rows.</summary>
		public int Top { get; set; }

		public CriteriaRetrieve(Type entityType)
		{
			EntityType = entityType;
			Properties = Mapped(entityType);
			// Only the first property's TableName is read; a type with no mapped property fails
			// here.
			TableName = Mapping(Properties[0]).TableName;
		}
		public Condition NewCondition()
		{
			Condition objCondition = new Condition(Column);
			_Conditions.Add(objCondition);
			return objCondition;
		}
		public void OrderBy(string column, bool ascending)
		{
			string cColumn = Column(column);
			if (cColumn == null)
				throw new LogisticException(column, "DataNotFd", column);
			_OrderBy.Add(cColumn + (ascending ? " ASC" : " DESC"));
		}
		/// <summary>
		/// The mapped column for "COL" or "TABLE.COL", or null.
		/// </summary>
		private string Column(string column)
		{
			int iDot = column.LastIndexOf('.');
			// The prefix is everything before the last dot, e.g. "X.ITEM_NO" on table MMRDTLM
			// gives null.
			if (iDot >= 0 && !column.Substring(0, iDot).Equals(TableName, StringComparison.OrdinalIgnoreCase))
				return null;
			string cColumn = column.Substring(iDot + 1);
			// Returns the requested spelling, e.g. "item_no" stays "item_no"; the match ignores
			// case.
			return Properties.Any(p => Mapping(p).ColumnName.Equals(cColumn, StringComparison.OrdinalIgnoreCase)) ? cColumn : null;
		}
		internal string Sql(List<object> values)
		{
			// Conditions add their values in creation order, so @pN numbering follows that order;
			// empty ones drop out.
			string cWhere = string.Join(" AND ", _Conditions.Select(c => c.Sql(values)).Where(s => s != "").Select(s => "(" + s + ")"));
			// The column order here is the Properties order, which Fill uses to put row[i] into
			// Properties[i].
			return "SELECT " + string.Join(", ", Properties.Select(p => Mapping(p).ColumnName)) + " FROM " + TableName
				+ (cWhere != "" ? " WHERE " + cWhere : "")
				+ (_OrderBy.Count > 0 ? " ORDER BY " + string.Join(", ", _OrderBy) : "")
				+ (Top > 0 ? " LIMIT " + Top : "");
		}
		internal static List<PropertyInfo> Mapped(Type entityType)
		{
			return entityType.GetProperties().Where(p => Mapping(p) != null).ToList();
		}
		internal static AttributeMapping Mapping(PropertyInfo property)
		{
			return property.GetCustomAttribute<AttributeMapping>();
		}
	}
}
