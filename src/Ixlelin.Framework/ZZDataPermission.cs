using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>
	/// Data rights (ZZDATARIGHT) of a logon on a table: the security codes that its new rows get
	/// and the highest ZSECURITY_RIGHT of the rows that it may see, change or delete.
	/// </summary>
	public class ZZDataPermission
	{
		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; } = "";
		public string TABLE_NAME { get; set; } = "";
		public string ZZLOGON_ID { get; set; } = "";
		/// <summary>The ZZDATARIGHT row of (ZZLOGON_ID, TABLE_NAME); empty when there is none.</summary>
		public VContexts ACCESS_AUTH { get; set; } = new VContexts();

		public void DataAccessRight()
		{
			ACCESS_AUTH = Trans.Query("SELECT * FROM zzdataright WHERE logon_id = @p0 AND table_name = @p1", ZZLOGON_ID, TABLE_NAME)
				.Find(r => true) ?? new VContexts();
		}
		public void AccessCondition(Condition condition)
		{
			condition.Add("ZSECURITY_RIGHT", "{0} <= {1}", ACCESS_AUTH.getInteger("SECURITY_RIGHT"));
		}
		public void UpdateCondition(Condition condition)
		{
			AccessCondition(condition);
		}
		public void DeleteCondition(Condition condition)
		{
			AccessCondition(condition);
		}
	}
}
