using System.Collections;

namespace ListHolder
{
	/// <summary>
	/// The list keeps a reference to the caller's ArrayList rather than a copy, so later changes by
	/// the caller show up here.
	/// </summary>
	class ItemList
	{
		public ArrayList items;
		public string listName;
		public void SetItems(string pName, ArrayList pItems)
		{
			items = pItems;
			listName = pName;
		}
	}
}
