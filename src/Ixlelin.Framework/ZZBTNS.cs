using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework
{
	/// <summary>
	/// Buttons (ZZBTNS) of the sets in BTNS_CODE (a ";" list) and of class BTN_CLASS_CODE whose
	/// DATA_STATUS_CODE is '' or equals DATA_STATUS_CODE.
	/// </summary>
	public class ZZBTNS
	{
		public string BTNS_CODE { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		public string BTN_CLASS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public string DATA_STATUS_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public List<VContexts> BTNS { get; set; }

		public void Process()
		{
			BTNS = new List<VContexts>();
			foreach (string cCode in BTNS_CODE.Split(';'))
			{
				if (cCode == "") continue;
				BTNS.AddRange(Trans.Query("SELECT * FROM zzbtns WHERE btns_code = @p0 AND btn_class_code = @p1"
					+ " AND (data_status_code = '' OR data_status_code = @p2) ORDER BY ordinal", cCode, BTN_CLASS_CODE, DATA_STATUS_CODE));
			}
		}
	}

	/// <summary>
	/// The toolbar: the BASIC buttons, as the WebBTNS that the Window writes.
	/// </summary>
	public class dbToolbar : ZZBTNS
	{
		public dbToolbar()
		{
			BTN_CLASS_CODE = "BASIC";
		}
		public WebBTNS XWebBTNS
		{
			get { return new WebBTNS { BTNS = BTNS }; }
		}
	}
}
