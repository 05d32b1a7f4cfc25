/*
 * A dialog that closes itself on Close, or on Draw starts an SDK360 login flagged as account
 * binding when the saved platform is "pitaya", then closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SDKManager;

public class DialogBindAccount : DialogBase{
    private IEnumerator OnButton(GameObject trigger)
    {
        switch (trigger.name)
        {
            case "Close_Button":
                Constant.SoundUtil.PlayCancelSE();
                yield return dialogManager_.StartCoroutine(dialogManager_.closeDialog(this));
                break;
            case "Draw_Button":
                Constant.SoundUtil.PlayDecideSE();
                // Other platforms hear the decide sound, but the dialog stays open and nothing
                // else happens.
                if (isGuestLogin()) {
                    SDK360.Instance.SDK360_login();
                    // The flag is set right after the login call returns.
                    SDK360.Instance.isBindAccount = true;
                    yield return dialogManager_.StartCoroutine(dialogManager_.closeDialog(this));
                }
                break;

            default:
                break;
        }
    }   

    private bool isGuestLogin() {
        // With no saved key the default "pitaya" applies, so a fresh install counts as a guest
        // login.
        string platform = PlayerPrefs.GetString("platform", "pitaya");
        if (platform == "pitaya") {
            return true;
        }else {
            return false;
        }
    }
}
