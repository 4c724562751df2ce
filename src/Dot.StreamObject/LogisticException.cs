using System;

namespace Dot.StreamObject
{
	/// <summary>
	/// A business rule failure: Name is the field or screen, Logistic the exception code (a
	/// caption label), Refx the value concerned.
	/// </summary>
	public class LogisticException : Exception
	{
		public string Name { get; set; } = "";
		public string Logistic { get; set; } = "";
		public string Refx { get; set; } = "";

		public LogisticException(string name, string logistic, string refx) : base(logistic + ": " + name + " " + refx)
		{
			Name = name;
			Logistic = logistic;
			Refx = refx;
		}
	}
}
