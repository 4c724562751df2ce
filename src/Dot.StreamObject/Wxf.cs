using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
	/// <summary>
	/// A grid: columns declared by their mapping's Name, rows of values by column name, each row
	/// with the key data (PK_DATA) that picks its record.
	/// </summary>
	public class Wxf
	{
		private Dictionary<string, object> _Row;
		private string _PK_DATA = "";

		public List<AttributeMapping> Columns { get; private set; } = new List<AttributeMapping>();
		public List<Dictionary<string, object>> Rows { get; private set; } = new List<Dictionary<string, object>>();
		/// <summary>The key data of each row, in the order of Rows.</summary>
		public List<string> PK_DATAS { get; private set; } = new List<string>();

		public void XDeclareStart()
		{
			Columns.Clear();
			Rows.Clear();
			PK_DATAS.Clear();
		}
		public void XDeclare(AttributeMapping mapping)
		{
			Columns.Add(mapping);
		}
		public void XDeclareFinal()
		{
		}
		public void AddNew()
		{
			_Row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			_PK_DATA = "";
		}
		public object this[string name]
		{
			set { _Row[name] = value; }
		}
		public string PK_DATA
		{
			get { return _PK_DATA; }
			set { _PK_DATA = value ?? ""; }
		}
		public void Update()
		{
			Rows.Add(_Row);
			PK_DATAS.Add(_PK_DATA);
		}
	}
}
