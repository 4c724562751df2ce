using System;
using System.Linq;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// Loads a query definition (ZZUSQL and its ZZUSQLCOL columns) into oZZQLite. With a
	/// ZZLiveBlock, its rows are limited to the data right of the block's logon on the query's table.
	/// </summary>
	public class ZZSQLStatement
	{
		public StreamContext Trans { get; set; }
		public string UID_CODE { get; set; } = "";
		public string ZZLiveBlock { get; set; } = "";
		/// <summary>The row limit (LIMIT); 0: none.</summary>
		public int Restrict { get; set; }
		public ZZQLite oZZQLite { get; set; }

		public void Process(string code)
		{
			VContexts objUSQL = Trans.Query("SELECT from_text, order_text FROM zzusql WHERE usql_code = @p0", code).FirstOrDefault();
			if (objUSQL == null)
				throw new LogisticException(code, "DataNotFd", code);
			oZZQLite = new ZZQLite(Trans, objUSQL["FROM_TEXT"], objUSQL["ORDER_TEXT"], Restrict);
			if (ZZLiveBlock != "")
			{
				VContexts objLive = Trans.Query("SELECT logon_id FROM zzliveblock WHERE live_block = @p0", ZZLiveBlock).FirstOrDefault() ?? new VContexts();
				ZZDataPermission objPermission = new ZZDataPermission { Trans = Trans, ZZLiveBlock = ZZLiveBlock, TABLE_NAME = objUSQL["FROM_TEXT"], ZZLOGON_ID = objLive["LOGON_ID"] };
				objPermission.DataAccessRight();
				objPermission.AccessCondition(oZZQLite.DataRight);
			}
			foreach (VContexts objColumn in Trans.Query("SELECT table_name, column_name, label_id FROM zzusqlcol WHERE usql_code = @p0 ORDER BY ordinal", code))
			{
				oZZQLite.AttributeMappings.Add(new AttributeMapping
				{
					TableName = objColumn["TABLE_NAME"],
					ColumnName = objColumn["COLUMN_NAME"],
					Name = objColumn["TABLE_NAME"] + "." + objColumn["COLUMN_NAME"]
				});
				oZZQLite.LabelIds.Add(objColumn["LABEL_ID"]);
			}
		}
	}
}
