namespace com.garlator.model.shop
{
	/// <summary>
	/// The kind of list a mini hero item click comes from.
	/// </summary>
	public enum MiniHeroeItemListType
	{
		MiniHeroeItems
	}
}
