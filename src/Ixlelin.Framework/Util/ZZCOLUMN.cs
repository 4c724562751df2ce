using System;
using System.Linq;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// Facts of a column; getDefault sets PK_COLUMN_BIT: whether it is in its table's primary key.
	/// </summary>
	public class ZZCOLUMN
	{
		public StreamContext Trans { get; set; }
		public bool PK_COLUMN_BIT { get; set; }

		public void getDefault(string table, string column)
		{
			PK_COLUMN_BIT = Trans.PrimaryKeys(table).Contains(column, StringComparer.OrdinalIgnoreCase);
		}
	}
}
