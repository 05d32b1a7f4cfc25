using UnityEngine;

public class HeartMenu : MonoBehaviour
{
	public UILabel heartLabel_;

	/// <summary>
	/// Adds hearts to the player and shows them.
	/// </summary>
	public void addHeart(int num)
	{
		SaveUserData userData = SaveData.Instance.getGameData().getUserData();
		userData.heart_ += num;
		heartLabel_.text = userData.heart_.ToString();
	}
}
