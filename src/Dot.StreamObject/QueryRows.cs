using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
	/// <summary>
	/// Reads the rows of a statement, with the parameter values registered for that text on the
	/// StreamContext. NULL reads as "".
	/// </summary>
	public class QueryRows
	{
		private StreamContext _Trans;
		private List<object[]> _Rows = new List<object[]>();
		private int _Position;

		public string CommandText { get; set; } = "";
		/// <summary>The most rows read; 0: all.</summary>
		public int Top { get; set; }

		public QueryRows(StreamContext trans)
		{
			_Trans = trans;
		}
		public void Open()
		{
			List<object> objValues;
			if (!_Trans.Parameters.TryGetValue(CommandText, out objValues)) objValues = new List<object>();
			_Rows = _Trans.Read(CommandText, objValues);
			if (Top > 0 && _Rows.Count > Top) _Rows.RemoveRange(Top, _Rows.Count - Top);
			_Position = 0;
		}
		public bool EOF
		{
			get { return _Position >= _Rows.Count; }
		}
		public object this[int index]
		{
			get { return _Rows[_Position][index] is DBNull ? "" : _Rows[_Position][index]; }
		}
		public void MoveNext()
		{
			_Position++;
		}
		public void Close()
		{
			_Rows = new List<object[]>();
		}
	}
}
