using System;
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// A query made from its definition: its columns (Name "TABLE.COLUMN", in ORDINAL order), the
	/// filters added to it, and the statement that Make writes. Make registers the filter values
	/// on Trans, where QueryRows finds them for the same text.
	/// </summary>
	public class ZZQLite
	{
		private StreamContext _Trans;
		private string _FromText = "";
		private string _OrderText = "";
		private int _Restrict;
		private Condition _Where;

		public List<AttributeMapping> AttributeMappings { get; private set; } = new List<AttributeMapping>();
		/// <summary>The caption label of each column, in the order of AttributeMappings.</summary>
		public List<string> LabelIds { get; private set; } = new List<string>();
		public string SQLStatement { get; private set; } = "";
		/// <summary>Terms on the columns of the query's table, ANDed to the filters.</summary>
		internal Condition DataRight { get; private set; }

		public ZZQLite(StreamContext trans, string fromText, string orderText, int restrict)
		{
			_Trans = trans;
			_FromText = fromText;
			_OrderText = orderText;
			_Restrict = restrict;
			_Where = new Condition(Column);
			DataRight = new Condition(c => fromText + "." + c);
		}
		/// <summary>
		/// Adds "value is contained in the column" for one column (key ""), or for any column of
		/// the ";" list (key "ZZLOOKUP_ANY_COLUMN"). Nothing when columns or value is empty.
		/// </summary>
		public void AddXWhereClause(string key, string columns, string value)
		{
			if (string.IsNullOrEmpty(columns) || string.IsNullOrEmpty(value)) return;
			if (key == "ZZLOOKUP_ANY_COLUMN")
			{
				Condition objAny = _Where.NewCondition();
				foreach (string cColumn in columns.Split(';').Where(c => c != ""))
					objAny.NewCondition().Expression(cColumn, value);
			}
			else
				_Where.Expression(columns, value);
		}
		public void Make()
		{
			List<object> objValues = new List<object>();
			string cWhere = string.Join(" AND ", new[] { _Where.Sql(objValues), DataRight.Sql(objValues) }.Where(c => c != ""));
			SQLStatement = "SELECT " + string.Join(", ", AttributeMappings.Select(m => m.Name)) + " FROM " + _FromText
				+ (cWhere != "" ? " WHERE " + cWhere : "")
				+ (_OrderText != "" ? " ORDER BY " + _OrderText : "")
				+ (_Restrict > 0 ? " LIMIT " + _Restrict : "");
			_Trans.Parameters[SQLStatement] = objValues;
		}
		/// <summary>A column of the query, named "TABLE.COLUMN" or "COLUMN"; null for any other.</summary>
		private string Column(string column)
		{
			AttributeMapping objMapping = AttributeMappings.FirstOrDefault(m => m.Name.Equals(column, StringComparison.OrdinalIgnoreCase)
				|| m.ColumnName.Equals(column, StringComparison.OrdinalIgnoreCase));
			return objMapping == null ? null : objMapping.Name;
		}
	}
}
