using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>
	/// Captions (ZZCAPTION) by screen and label; UID_CODE '' holds the general ones.
	/// </summary>
	public class ZZCaptions
	{
		private Dictionary<string, string> _Captions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public string DbName { get; set; } = "";

		public void LoadCaption()
		{
			_Captions.Clear();
			foreach (VContexts objRow in new StreamContext(DbName).Query("SELECT uid_code, label_id, caption FROM zzcaption"))
				_Captions[objRow["UID_CODE"] + "|" + objRow["LABEL_ID"]] = objRow["CAPTION"];
		}
		/// <summary>The screen's caption, else the general one, else the label itself.</summary>
		public string Caption(string uid, string label)
		{
			string cCaption;
			return _Captions.TryGetValue(uid + "|" + label, out cCaption) ? cCaption : Caption(label);
		}
		public string Caption(string label)
		{
			string cCaption;
			return _Captions.TryGetValue("|" + label, out cCaption) ? cCaption : label;
		}
	}
}
