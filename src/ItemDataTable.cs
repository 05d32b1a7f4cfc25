using UnityEngine;

public class ItemDataTable : MonoBehaviour
{
	private ItemInfo info_;

	public ItemInfo getInfo()
	{
		// Loads the parameter file only once per component.
		if (info_ == null) {
			TextAsset text = Resources.Load("Parameter/Item", typeof(TextAsset)) as TextAsset;
			info_ = Xml.DeserializeObject<ItemInfo>(text.text) as ItemInfo;
		}
		return info_;
	}

	/// <summary>
	/// The item with that ID, or null when unknown.
	/// </summary>
	public ItemInfo.ItemData getItemInfo(int id)
	{
		foreach (ItemInfo.ItemData data in getInfo().ItemDatas) {
			if (data.ID == id) {
				return data;
			}
		}
		return null;
	}
}
