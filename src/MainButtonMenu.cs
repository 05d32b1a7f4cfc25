using UnityEngine;

public class MainButtonMenu : MonoBehaviour
{
	public enum eMenuBtn
	{
		NewbieGift,
	}

	// Each button's flash, by eMenuBtn index.
	public GameObject[] flashes_ = new GameObject[1];

	public void flash(eMenuBtn btn)
	{
		flashes_[(int)btn].SetActive(true);
	}
}
