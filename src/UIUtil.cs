using System.Collections;
using UnityEngine;

public class UIUtil : SingletonMonoBehaviour<UIUtil>
{
	public UILabel tipLabel_;

	void Awake()
	{
		GameObject tip = new GameObject("Tip");
		tip.transform.parent = transform;
		tip.SetActive(false);
		tipLabel_ = tip.AddComponent<UILabel>();
	}

	/// <summary>
	/// Shows the tip label with the text for two seconds, then hides it.
	/// </summary>
	public IEnumerator moveTips(string text)
	{
		tipLabel_.text = text;
		tipLabel_.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		tipLabel_.gameObject.SetActive(false);
	}
}
