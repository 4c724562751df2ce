using System;
using System.IO;
using Dot.StreamObject;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.UserPanel.Tests
{
	/// <summary>
	/// Base of the database tests: each test starts with no movements, stock or order numbers.
	/// </summary>
	public abstract class TestDb
	{
		protected StreamContext Db = new StreamContext("Ixlelin");

		/// <summary>
		/// Mono's System.Web, once loaded, reads the configuration as a host would have set it up:
		/// the hosted application in web/, whose Web.config holds the same connection setting.
		/// </summary>
		static TestDb()
		{
			AppDomain.CurrentDomain.SetData(".appPath", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../web/")));
			AppDomain.CurrentDomain.SetData(".appVPath", "/");
			AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
		}

		protected TestDb()
		{
			Db.Execute("delete from mmrdtlm; delete from mmrhdtm; delete from trantbm; delete from zzhdkey; delete from zzcdf; delete from zzxdepend; delete from zzsetting where logon_id <> ''");
		}
		/// <summary>Inserts a movement header as ADMIN would have stamped it.</summary>
		protected void Header(string mmNo, string wh = "W01", string refx = "REF", string remarks = "", int right = 50, string trans = "R01")
		{
			Db.Execute("insert into mmrhdtm (mm_no, comp_code, odtp_status, trans_code, wh_code, trans_date, odtp_code, refx_no, mm_odtp_rmks, zsecurity_code1, zsecurity_right)"
				+ " values (@p0, 'C01', 'Draft', @p1, @p2, current_date, 'MR', @p3, @p4, 'C01', @p5)", mmNo, trans, wh, refx, remarks, right);
		}
		protected object Scalar(string sql, params object[] values)
		{
			return Db.Execute(sql, values);
		}
	}
}
