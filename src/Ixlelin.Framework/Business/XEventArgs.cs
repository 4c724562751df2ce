using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The arguments of an event handed to a model: UDEF_CODE is the event's code (FIRST, NEXT,
	/// LOOKUP, POSTED, …), Top the row limit and Data its named values.
	/// </summary>
	public class XEventArgs
	{
		public string UDEF_CODE { get; set; } = "";
		public string Events { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string Sender { get; set; } = "";
		public int Top { get; set; }
		public VContexts Data { get; set; } = new VContexts();
	}
}
