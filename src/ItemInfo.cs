public class ItemInfo
{
	public class ItemData
	{
		public int ID;
		public string Name;
		public string IconName;
		public string Desc;
		public int Num;
		public int UseType;
		public int Stage;
		// JSON: coin, jewels, energy, dropItemList [{itemID, num}] and an optional privilege.
		public string Effect;
		public string OnMarket;
	}

	public ItemData[] ItemDatas;
}
