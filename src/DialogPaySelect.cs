using UnityEngine;
using SDKManager;

public class DialogPaySelect : DialogBase {
	public DialogPaySelect() : base() {
	}

	public override void OnOpen() {
		base.OnOpen();
		string message = global::MessageResource.Instance.getMessage(1000075);
	}

	private void OnButton(GameObject trigger) {
		string name = trigger.name;
		// Dispatch goes by the clicked object's name, so renaming a button in the scene silently
		// drops its action; unmatched names do nothing.
		switch (name) {
			case "Close_Button":
				global::Constant.SoundUtil.PlayCancelSE();
				this.dialogManager_.StartCoroutine(this.dialogManager_.closeDialog(this));
				break;
			case "Button":
				global::Constant.SoundUtil.PlayCancelSE();
				// Billing starts only when MobileId is 1; otherwise the press just plays the
				// sound.
				if (global::SDKManager.SDK360.Instance.MobileId == 1) {
					global::SDKManager.SDK360.Instance.Billing("001");
				}
				break;
			case "Button1":
				global::Constant.SoundUtil.PlayCancelSE();
				if (global::SDKManager.SDK360.Instance.MobileId == 1) {
					global::SDKManager.SDK360.Instance.Billing("002");
				}
				break;
			case "Button3":
				global::Constant.SoundUtil.PlayCancelSE();
				if (global::SDKManager.SDK360.Instance.MobileId == 1) {
					global::SDKManager.SDK360.Instance.Billing("003");
				}
				break;
			case "Button4":
				global::Constant.SoundUtil.PlayCancelSE();
				if (global::SDKManager.SDK360.Instance.MobileId == 1) {
					global::SDKManager.SDK360.Instance.Billing("004");
				}
				break;
		}
	}
}
