/*
 * Parses key data such as "a=1|b=2" into a lookup. Split breaks the text on Separator, decodes
 * each piece when DecodeBase64 is set, and stores it as key and value divided at the first
 * Separatorb. The indexer gives "" for unknown keys.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// Splits "key=value" pairs: the text on Separator, each piece Base64-decoded when
	/// DecodeBase64, then at its first Separatorb.
	/// </summary>
	public class Spliter
	{
		private string _Text;
		private Dictionary<string, string> _Values = new Dictionary<string, string>();

		public char Separator { get; set; } = '|';
		public char Separatorb { get; set; } = '=';
		public bool DecodeBase64 { get; set; }

		public Spliter(string text)
		{
			_Text = text ?? "";
		}
		public void Split()
		{
			_Values.Clear();
			foreach (string cPiece in _Text.Split(Separator))
			{
				string cPair = cPiece;
				if (DecodeBase64) cPair = Encoding.UTF8.GetString(Convert.FromBase64String(cPiece));
				int iAt = cPair.IndexOf(Separatorb);
				// A piece with no Separatorb, or one that starts with it, is skipped. A repeated
				// key keeps its last value.
				if (iAt > 0) _Values[cPair.Substring(0, iAt)] = cPair.Substring(iAt + 1);
			}
		}
		public string this[string key]
		{
			get
			{
				string cValue;
				return _Values.TryGetValue(key, out cValue) ? cValue : "";
			}
		}
	}
}
