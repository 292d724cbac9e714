/*
 * Pairs a host name with an ArrayList; SetItems assigns both together.
 */
using System.Collections;

namespace ListHolder
{
	class ItemList
	{
		public ArrayList items;
		public string hostName;
		public void SetItems(string pHostName, ArrayList pItems)
		{
			items = pItems;
			hostName = pHostName;
		}
	}
}
