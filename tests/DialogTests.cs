/*
 * Tests the two dialogs on a freshly laid scene by pressing buttons through Scene.press, then
 * checking the SDK360 counters, the last sound played and whether the dialog is still active. The
 * counters are read before a press and compared as differences, so counts left from earlier
 * presses don't matter.
 */
using SDKManager;
using UnityEngine;
using Xunit;

public class DialogTests
{
	private readonly Scene scene_ = Scene.lay();

	private string lastSound()
	{
		// This throws if no sound has been played yet, since the index would be -1.
		return AudioSource.played[AudioSource.played.Count - 1];
	}

	[Fact]
	public void bindAccountSignsInOnlyAGuest()
	{
		// With "other" as the platform, the press plays the decide sound but signs nobody in and
		// leaves the dialog open.
		PlayerPrefs.SetString("platform", "other");
		scene_.dialogManager.openDialog(scene_.bindAccount);
		int logins = SDK360.Instance.loginRequests;
		Scene.press(scene_.bindAccount, "Draw_Button");
		Assert.Equal("se_decide", lastSound());
		Assert.Equal(logins, SDK360.Instance.loginRequests);
		Assert.True(scene_.bindAccount.gameObject.activeInHierarchy);

		PlayerPrefs.SetString("platform", "pitaya");
		Scene.press(scene_.bindAccount, "Draw_Button");
		Assert.Equal(logins + 1, SDK360.Instance.loginRequests);
		Assert.True(SDK360.Instance.isBindAccount);
		Assert.False(scene_.bindAccount.gameObject.activeInHierarchy);

		scene_.dialogManager.openDialog(scene_.bindAccount);
		Scene.press(scene_.bindAccount, "Close_Button");
		Assert.Equal("se_cancel", lastSound());
		Assert.False(scene_.bindAccount.gameObject.activeInHierarchy);
	}

	[Fact]
	public void paySelectBillsOnlyOnCarrierOne()
	{
		scene_.dialogManager.openDialog(scene_.paySelect);
		Assert.True(scene_.paySelect.gameObject.activeInHierarchy);
		int bills = SDK360.Instance.billingRequests.Count;
		Scene.press(scene_.paySelect, "Button3");
		Assert.Equal("003", SDK360.Instance.billingRequests[bills]);

		// On carrier 2, Button bills nothing and only plays the cancel sound; MobileId is set back
		// to 1 so later presses bill again.
		SDK360.Instance.MobileId = 2;
		Scene.press(scene_.paySelect, "Button");
		SDK360.Instance.MobileId = 1;
		Assert.Equal(bills + 1, SDK360.Instance.billingRequests.Count);
		Assert.Equal("se_cancel", lastSound());

		Scene.press(scene_.paySelect, "Close_Button");
		Assert.False(scene_.paySelect.gameObject.activeInHierarchy);
	}
}
