/*
 * Turns a privilege on by adding its enum number to the save's privileges_ list; numbering starts
 * at 1, so DoubleCoin is 1 and SuperGuide is 5.
 */
using System.Collections.Generic;

/// <summary>
/// Turns privileges on in the saved state.
/// </summary>
public class PrivilegeUtil : SingletonMonoBehaviour<PrivilegeUtil>
{
	public enum ePrivilegeType
	{
		DoubleCoin = 1,
		BubblePlus,
		GiftBubble,
		ScorePlus,
		SuperGuide,
	}

	public void SetDoubleCoin() { set(ePrivilegeType.DoubleCoin); }

	public void SetBubblePlus() { set(ePrivilegeType.BubblePlus); }

	public void SetGiftBubble() { set(ePrivilegeType.GiftBubble); }

	public void SetScorePlus() { set(ePrivilegeType.ScorePlus); }

	public void SetSuperGuide() { set(ePrivilegeType.SuperGuide); }

	private void set(ePrivilegeType type)
	{
		List<int> privileges = SaveData.Instance.getGameData().getUserData().privileges_;
		// The Contains check keeps each number in the list only once, so setting the same
		// privilege twice leaves one entry.
		if (!privileges.Contains((int)type)) {
			privileges.Add((int)type);
		}
	}
}
