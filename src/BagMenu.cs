using UnityEngine;

public class BagMenu : MonoBehaviour
{
	public UILabel newBagNumLabel_;
	public GameObject friendTaskIcon_;

	/// <summary>
	/// The badge shows the number of new items and hides at 0.
	/// </summary>
	public void setNewBagNum(int num)
	{
		newBagNumLabel_.text = num.ToString();
		newBagNumLabel_.gameObject.SetActive(num > 0);
	}

	public void setFriendTaskIconVisible(bool visible)
	{
		friendTaskIcon_.SetActive(visible);
	}
}
