namespace Markets.Domain
{
	public enum PutCall
	{
		/// <summary>
		/// None is used for futures.
		/// </summary>
		None = 0, // for a future
		Put, 
		Call
	}
}
