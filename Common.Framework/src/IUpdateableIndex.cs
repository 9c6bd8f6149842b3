namespace Common.Framework
{
	/// <summary>
	/// Implement this interface when the object has an "index" attribute that should reflect its position in
	/// some other data structure, such as a grid.
	/// </summary>
	public interface IUpdateableIndex
	{
		/// <summary>
		/// Gets or sets the list index.
		/// </summary>
		int ListIndex { get; set; }
	}
}
