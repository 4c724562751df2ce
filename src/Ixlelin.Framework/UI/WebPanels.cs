using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// What a session keeps for its screens (by screen and key), and the tabs of the screen.
	/// </summary>
	public class WebPanels
	{
		private Dictionary<string, string> _Values = new Dictionary<string, string>();
		private Dictionary<string, VContexts> _Contexts = new Dictionary<string, VContexts>();

		/// <summary>The ZZTAB rows (TAB_UID_CODE, LABEL_ID) of the screen.</summary>
		public List<VContexts> Tabs { get; set; } = new List<VContexts>();

		public string this[string uid, string key]
		{
			get
			{
				string cValue;
				return _Values.TryGetValue(uid + "|" + key, out cValue) ? cValue : "";
			}
			set { _Values[uid + "|" + key] = value ?? ""; }
		}
		public void setValue(string uid, string key, VContexts value)
		{
			_Contexts[uid + "|" + key] = value;
		}
		public VContexts getVContexts(string uid, string key)
		{
			VContexts objValue;
			return _Contexts.TryGetValue(uid + "|" + key, out objValue) && objValue != null ? objValue : new VContexts();
		}
	}

	/// <summary>The toolbar buttons (ZZBTNS rows) that the Window writes.</summary>
	public class WebBTNS
	{
		public List<VContexts> BTNS { get; set; } = new List<VContexts>();
	}
}
