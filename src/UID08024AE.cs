/*
 * Holds one MMRHDTM record together with the state that travels with it between the page action
 * and its model. Properties carrying AttributeMapping match MMRHDTM columns. The rest carry the
 * status, the activity, passed data, the USECURITY codes and the add and change audit text.
 * Callers read DATA_STATUS_CODE and Exceptions on a returned instance to decide whether to show it
 * or commit. PK_DATA turns MM_NO into an encoded key string.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Ixlelin.UserPanel.UID08024A 的摘要描述。
	/// </summary>
	public class UID08024AE : EntityObject
	{
		/// <summary>
		/// TRANS_DATE has no initializer, so it starts as DateTime.MinValue. The string backing
		/// fields further down start as empty strings instead.
		/// </summary>
		private System.DateTime _TRANS_DATE;
		/// <summary>
		/// 採購製單號碼
		/// </summary>
        [AttributeMapping(TableName = "MMRHDTM", ColumnName = "MM_NO")]
		public string MM_NO
		{
			get	{return _MM_NO;}
			set	{_MM_NO = value;}
		}
		/// <summary>
		/// 單位代號
		/// </summary>
        [AttributeMapping(TableName = "MMRHDTM", ColumnName = "COMP_CODE")]
		public string COMP_CODE
		{
			get	{return _COMP_CODE;}
			set	{_COMP_CODE = value;}
		}
		/// <summary>
		/// 單別狀態
		/// </summary>
        [AttributeMapping(TableName = "MMRHDTM", ColumnName = "ODTP_STATUS")]
		public string ODTP_STATUS
		{
			get	{return _ODTP_STATUS;}
			set	{_ODTP_STATUS = value;}
		}
		/// <summary>
		/// 交易類別代號
		/// </summary>
        [AttributeMapping(TableName = "MMRHDTM", ColumnName = "TRANS_CODE")]
		public string TRANS_CODE
		{
			get	{return _TRANS_CODE;}
			set	{_TRANS_CODE = value;}
		}
		/// <summary>
		/// 入庫倉庫代號
		/// </summary>
        [AttributeMapping(TableName = "MMRHDTM", ColumnName = "WH_CODE")]
		public string WH_CODE
		{
			get	{return _WH_CODE;}
			set	{_WH_CODE = value;}
		}
		/// <summary>
		/// 交易日期
		/// </summary>
        [AttributeMapping(TableName = "MMRHDTM", ColumnName = "TRANS_DATE")]
		public System.DateTime TRANS_DATE
		{
			get	{return _TRANS_DATE;}
			set	{_TRANS_DATE = value;}
		}
		/// <summary>
		/// 單別代號
		/// </summary>
        [AttributeMapping(TableName = "MMRHDTM", ColumnName = "ODTP_CODE")]
		public string ODTP_CODE
		{
			get	{return _ODTP_CODE;}
			set	{_ODTP_CODE = value;}
		}
		/// <summary>
		/// 廠商編號
		/// </summary>
        [AttributeMapping(TableName = "MMRHDTM", ColumnName = "VEN_CODE")]
		public string VEN_CODE
		{
			get	{return _VEN_CODE;}
			set	{_VEN_CODE = value;}
		}
		/// <summary>
		/// 參考單號
		/// </summary>
        [AttributeMapping(TableName = "MMRHDTM", ColumnName = "REFX_NO")]
		public string REFX_NO
		{
			get	{return _REFX_NO;}
			set	{_REFX_NO = value;}
		}
		/// <summary>
		/// 單別備註
		/// </summary>
        [AttributeMapping(TableName = "MMRHDTM", ColumnName = "MM_ODTP_RMKS")]
		public string MM_ODTP_RMKS
		{
			get	{return _MM_ODTP_RMKS;}
			set	{_MM_ODTP_RMKS = value;}
		}
		/// <summary>
		/// This is a public field rather than a property. It is created empty with every instance,
		/// so callers can test Count without a null check. UID08024AUI commits only when this list
		/// is empty after a model call, and it copies the list to the view either way. From here
		/// on, the properties carry no AttributeMapping, unlike those above.
		/// </summary>
		public List<Dot.StreamObject.LogisticException> Exceptions = new List<Dot.StreamObject.LogisticException>();
		/// <summary>
		/// 資料狀態代碼
		/// </summary>
		public string DATA_STATUS_CODE
		{
			get	{return _DATA_STATUS_CODE;}
			set	{_DATA_STATUS_CODE = value;}
		}
		/// <summary>
		/// 資料活動代碼
		/// </summary>
		public string DATA_ATVT_CODE
		{
			get	{return _DATA_ATVT_CODE;}
			set	{_DATA_ATVT_CODE = value;}
		}
		/// <summary>
		/// 活動代碼
		/// </summary>
		public string ATVT_CODE
		{
			get	{return _ATVT_CODE;}
			set	{_ATVT_CODE = value;}
		}
		/// <summary>
		/// 傳遞的資料
		/// </summary>
		public string P_DATA
		{
			get	{return _P_DATA;}
			set	{_P_DATA = value;}
		}
		/// <summary>
		/// 描述父物件
		/// </summary>
		public Dot.StreamObject.Wxf Wxf
		{
			get { return _Wxf; }
			set { _Wxf = value;}
		}
		/// <summary>
		/// 主鍵資訊
		/// </summary>
		public string PK_DATA
		{
			get
			{
				// Builds key=value text from MM_NO before encoding. For example, MM_NO "A001"
				// gives "MM_NO=A001". The PICKUP branch of UID08024AUI.OnRetrieve reads MM_NO back
				// out of '='-separated, Base64-decoded text.
				string cPK_DATA = "MM_NO=" + this.MM_NO;
				// There is no setter and the value is computed on every read, so it always follows
				// the current MM_NO.
				return Ixlelin.Framework.Util.ZZGeneral.Base64Encoder(cPK_DATA);
			}
		}
		/// <summary>
		/// 保全碼1
		/// </summary>
		public string USECURITY_CODE1
		{
			get	{return _USECURITY_CODE1;}
			set	{_USECURITY_CODE1 = value;}
		}
		/// <summary>
		/// 保全碼2
		/// </summary>
		public string USECURITY_CODE2
		{
			get	{return _USECURITY_CODE2;}
			set	{_USECURITY_CODE2 = value;}
		}
		/// <summary>
		/// 保全碼3
		/// </summary>
		public string USECURITY_CODE3
		{
			get	{return _USECURITY_CODE3;}
			set	{_USECURITY_CODE3 = value;}
		}
		/// <summary>
		/// 保全碼4
		/// </summary>
		public string USECURITY_CODE4
		{
			get	{return _USECURITY_CODE4;}
			set	{_USECURITY_CODE4 = value;}
		}
		/// <summary>
		/// 保全碼5
		/// </summary>
		public string USECURITY_CODE5
		{
			get	{return _USECURITY_CODE5;}
			set	{_USECURITY_CODE5 = value;}
		}
		/// <summary>
		/// 保全碼6
		/// </summary>
		public string USECURITY_CODE6
		{
			get	{return _USECURITY_CODE6;}
			set	{_USECURITY_CODE6 = value;}
		}
		/// <summary>
		/// 使用權限
		/// </summary>
		public int USECURITY_RIGHT
		{
			get	{return _USECURITY_RIGHT;}
			set	{_USECURITY_RIGHT = value;}
		}
		/// <summary>
		/// 新增日期
		/// </summary>
		public string UZADD_DATE
		{
			get	{return _UZADD_DATE;}
			set	{_UZADD_DATE = value;}
		}
		/// <summary>
		/// 新增人員
		/// </summary>
		public string UZADD_USER
		{
			get	{return _UZADD_USER;}
			set	{_UZADD_USER = value;}
		}
		/// <summary>
		/// 異動日期
		/// </summary>
		public string UZCHG_DATE
		{
			get	{return _UZCHG_DATE;}
			set	{_UZCHG_DATE = value;}
		}
		/// <summary>
		/// 異動人員
		/// </summary>
		public string UZCHG_USER
		{
			get	{return _UZCHG_USER;}
			set	{_UZCHG_USER = value;}
		}

		/// <summary>
		/// Every string backing field starts as an empty string, so the getters return null only if
		/// a caller has set null.
		/// </summary>
		private string	_MM_NO				= "";
		private string	_COMP_CODE			= "";
		private string	_ODTP_STATUS		= "";
		private string	_TRANS_CODE			= "";
		private string	_WH_CODE			= "";
		private string	_ODTP_CODE			= "";
		private string	_VEN_CODE			= "";
		private string	_REFX_NO			= "";
		private string	_MM_ODTP_RMKS		= "";
		private string	_DATA_ATVT_CODE		= "";
		/// <summary>
		/// New entities start as "Unproven". UID08024AUI.OnRetrieve puts a returned entity on the
		/// view only when this reads "Verified", so an entity left at this value is not shown after
		/// a retrieve.
		/// </summary>
		private string	_DATA_STATUS_CODE	= "Unproven";
		private string	_ATVT_CODE			= "";
		private string	_P_DATA				= "";
		/// <summary>
		/// Each entity builds its own Wxf instance, so the Wxf property is non-null unless a caller
		/// sets it to null.
		/// </summary>
		private Dot.StreamObject.Wxf	_Wxf	= new Dot.StreamObject.Wxf();
		private string	_USECURITY_CODE1	= "";
		private string	_USECURITY_CODE2	= "";
		private string	_USECURITY_CODE3	= "";
		private string	_USECURITY_CODE4	= "";
		private string	_USECURITY_CODE5	= "";
		private string	_USECURITY_CODE6	= "";
		/// <summary>
		/// USECURITY_RIGHT starts at 50 on every new instance, while the six USECURITY codes start
		/// empty.
		/// </summary>
		private int		_USECURITY_RIGHT	= 50;
		private string	_UZADD_DATE			= "";
		private string	_UZADD_USER			= "";
		private string	_UZCHG_DATE			= "";
		private string	_UZCHG_USER			= "";

		/// <summary>
		/// Does nothing beyond the field initializers above, which supply every default.
		/// </summary>
		public UID08024AE()
		{
		}
	}
}
