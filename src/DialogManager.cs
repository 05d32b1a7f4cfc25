/*
 * Opens a dialog by handing it this manager, activating it and then calling OnOpen; closing only
 * deactivates it as a one-step coroutine.
 */
using System.Collections;
using UnityEngine;

public class DialogManager : MonoBehaviour
{
	public void openDialog(DialogBase dialog)
	{
		dialog.setDialogManager(this);
		dialog.gameObject.SetActive(true);
		dialog.OnOpen();
	}

	public IEnumerator closeDialog(DialogBase dialog)
	{
		dialog.gameObject.SetActive(false);
		yield break;
	}
}
