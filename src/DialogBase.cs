/*
 * A base for dialogs that keeps the DialogManager that opened it and offers an empty OnOpen hook.
 */
using UnityEngine;

public class DialogBase : MonoBehaviour
{
	protected DialogManager dialogManager_;

	public void setDialogManager(DialogManager dialogManager)
	{
		dialogManager_ = dialogManager;
	}

	public virtual void OnOpen()
	{
	}
}
