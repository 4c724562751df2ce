using System.Linq;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>
	/// The signed-in sessions (ZZLIVEBLOCK), one manager a process.
	/// </summary>
	public class XLiveManagement
	{
		private static XLiveManagement _Instance = new XLiveManagement();

		public string DbName { get; set; } = "";

		public static XLiveManagement getInstance()
		{
			return _Instance;
		}
		/// <summary>LOGON_ID and LOGON_LANG of the live block; empty when it is unknown.</summary>
		public VContexts this[string liveBlock]
		{
			get
			{
				return new StreamContext(DbName).Query("SELECT logon_id, logon_lang FROM zzliveblock WHERE live_block = @p0", liveBlock ?? "")
					.FirstOrDefault() ?? new VContexts();
			}
		}
	}
}
