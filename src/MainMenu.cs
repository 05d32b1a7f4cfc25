/*
 * Holds the heart menu and the coin and jewel labels; update copies the saved coin count and the
 * bonus jewels into the labels.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public HeartMenu heartMenu_;
	public UILabel coinLabel_;
	public UILabel jewelLabel_;

	public HeartMenu getHeartMenu()
	{
		return heartMenu_;
	}

	/// <summary>
	/// Shows the player's coins and jewels.
	/// </summary>
	public void update()
	{
		coinLabel_.text = SaveData.Instance.getGameData().getUserData().coin_.ToString();
		jewelLabel_.text = Bridge.PlayerData.getBonusJewel().ToString();
	}
}
