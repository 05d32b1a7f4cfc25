/*
 * Handles presses in a payment dialog by the pressed object's name: it either closes through the
 * dialog manager or starts billing for a fixed product code.
 */
using UnityEngine;
using SDKManager;

public class DialogPaySelect : DialogBase {
	public override void OnOpen() {
		base.OnOpen();
		string message = MessageResource.Instance.getMessage(1000075);
	}

	private void OnButton(GameObject trigger) {
		// Unlisted names fall through and do nothing.
		switch (trigger.name) {
			case "Close_Button":
				Constant.SoundUtil.PlayCancelSE();
				dialogManager_.StartCoroutine(dialogManager_.closeDialog(this));
				break;
			case "Button":
				Constant.SoundUtil.PlayCancelSE();
				// Billing runs only when MobileId is 1; otherwise the press only plays the sound.
				if (SDK360.Instance.MobileId == 1) {
					SDK360.Instance.Billing("001");
				}
				break;
			case "Button1":
				Constant.SoundUtil.PlayCancelSE();
				if (SDK360.Instance.MobileId == 1) {
					SDK360.Instance.Billing("002");
				}
				break;
			case "Button3":
				Constant.SoundUtil.PlayCancelSE();
				if (SDK360.Instance.MobileId == 1) {
					SDK360.Instance.Billing("003");
				}
				break;
			case "Button4":
				Constant.SoundUtil.PlayCancelSE();
				if (SDK360.Instance.MobileId == 1) {
					SDK360.Instance.Billing("004");
				}
				break;
		}
	}
}
