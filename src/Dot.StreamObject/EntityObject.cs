namespace Dot.StreamObject
{
	/// <summary>
	/// Base of every entity. Verified is true once the entity was loaded from or saved to the
	/// database.
	/// </summary>
	public class EntityObject
	{
		public bool Verified { get; set; }
	}
}
