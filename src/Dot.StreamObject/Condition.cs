using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
	/// <summary>
	/// A where clause. The terms of one condition are ANDed; its children (NewCondition) are ORed
	/// together and that group is ANDed to the terms. A child with no terms is left out. Columns are
	/// named "COL" or "TABLE.COL" and must be mapped; values always go as parameters.
	/// </summary>
	public class Condition
	{
		private Func<string, string> _Column;
		private List<KeyValuePair<string, object>> _Terms = new List<KeyValuePair<string, object>>();
		private List<Condition> _Children = new List<Condition>();

		/// <param name="column">gives the SQL name of a requested column, or null when it is not mapped</param>
		public Condition(Func<string, string> column)
		{
			_Column = column;
		}
		public Condition NewCondition()
		{
			Condition objCondition = new Condition(_Column);
			_Children.Add(objCondition);
			return objCondition;
		}
		public void Equals(string column, object value)
		{
			Add(column, "{0} = {1}", value);
		}
		public void GreaterThan(string column, object value)
		{
			Add(column, "{0} > {1}", value);
		}
		public void LessThan(string column, object value)
		{
			Add(column, "{0} < {1}", value);
		}
		/// <summary>
		/// Case-insensitive "contains" on the column's text. An empty column adds nothing.
		/// </summary>
		public void Expression(string column, string data)
		{
			if (column == "") return;
			Add(column, "CAST({0} AS TEXT) ILIKE '%' || {1} || '%'", data);
		}
		internal void Add(string column, string format, object value)
		{
			string cColumn = _Column(column);
			if (cColumn == null)
				throw new LogisticException(column, "DataNotFd", column);
			_Terms.Add(new KeyValuePair<string, object>(string.Format(format, cColumn, "{0}"), value));
		}
		/// <summary>
		/// The clause text, "" when empty; each value is appended to values as parameter @pN.
		/// </summary>
		internal string Sql(List<object> values)
		{
			List<string> cParts = new List<string>();
			foreach (KeyValuePair<string, object> objTerm in _Terms)
			{
				values.Add(objTerm.Value);
				cParts.Add(string.Format(objTerm.Key, "@p" + (values.Count - 1)));
			}
			List<string> cChildren = new List<string>();
			foreach (Condition objChild in _Children)
			{
				string cChild = objChild.Sql(values);
				if (cChild != "") cChildren.Add("(" + cChild + ")");
			}
			if (cChildren.Count > 0) cParts.Add("(" + string.Join(" OR ", cChildren) + ")");
			return string.Join(" AND ", cParts);
		}
	}
}
