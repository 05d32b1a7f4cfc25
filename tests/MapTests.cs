using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Prefs = PreviewLabs.PlayerPrefs;

public class MapTests
{
	private readonly Scene scene_ = Scene.lay();

	[Fact]
	public void bagBadgeCountsNewItemsUntilCleared()
	{
		SaveUserData user = SaveData.Instance.getGameData().getUserData();
		// The first pass runs before any items are added; adding 3 of item 1 and 4 of item 5 is
		// expected to give a badge of 3, so only the item 1 gain is counted.
		EngineLoop.pass(10);
		user.setItemNum(1, user.getItemNum(1) + 3);
		user.setItemNum(5, user.getItemNum(5) + 4);
		EngineLoop.pass(2);
		Assert.Equal("3", scene_.bagMenu.newBagNumLabel_.text);
		Assert.True(scene_.bagMenu.newBagNumLabel_.gameObject.activeInHierarchy);

		// Once the count is cleared, the next checks hide the badge.
		MissionManager.Instance.ClearNewItemCount();
		EngineLoop.pass(2);
		Assert.False(scene_.bagMenu.newBagNumLabel_.gameObject.activeInHierarchy);
	}

	[Fact]
	public void friendTaskIconShowsBelowTheLastTask()
	{
		// With FriendTaskID 15, both the icon and the friend tasks stay off.
		Prefs.SetInt(SaveKeys.FriendTaskID, 15);
		EngineLoop.pass(10);
		Assert.False(scene_.bagMenu.friendTaskIcon_.activeInHierarchy);
		Assert.False(MissionManager.Instance.getFriendTaskEnable());

		Prefs.SetInt(SaveKeys.FriendTaskID, 3);
		// With ID 3, the icon stays hidden while the network is unreachable and appears once it is
		// reachable again, listing two tasks, all of ConditionType 2.
		Application.internetReachability = NetworkReachability.NotReachable;
		EngineLoop.pass(2);
		Assert.False(scene_.bagMenu.friendTaskIcon_.activeInHierarchy);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		EngineLoop.pass(2);
		Assert.True(scene_.bagMenu.friendTaskIcon_.activeInHierarchy);
		Assert.True(MissionManager.Instance.getFriendTasklist().All(m => m.ConditionType == 2));
		Assert.Equal(2, MissionManager.Instance.getFriendTasklist().Count);
	}

	[Fact]
	public void newbieGiftFlashesWhenTodaysClearsReachTheMission()
	{
		SaveData.Instance.getGameData().getUserData().itemStageNum_ = 0;
		Prefs.SetLong(SaveKeys.UserFirstLoginTimeUtc, DateTime.UtcNow.Ticks);
		Prefs.SetInt(SaveKeys.NewbieMissionClearCount, 1);
		// One clear today against a clear count of 1 leaves the flash off; two clears turn it on.
		Prefs.SetInt(SaveKeys.StageDataClearCountToday, 1);
		EngineLoop.pass(10);
		Assert.False(scene_.mainButtonMenu.flashes_[0].activeInHierarchy);

		Prefs.SetInt(SaveKeys.StageDataClearCountToday, 2);
		EngineLoop.pass(2);
		Assert.True(scene_.mainButtonMenu.flashes_[0].activeInHierarchy);
	}

	[Fact]
	public void userIconsListRegularThenEventEntries()
	{
		UserinfoDataTable table = UserinfoDataTable.appendToDataTable();
		// A second call returns the same table rather than a new one.
		Assert.Same(table, UserinfoDataTable.appendToDataTable());
		table.load();
		Assert.Equal(new[] { "icon/icon_1", "icon/icon_2", "icon/icon_event_1" }.Select(u => "http://localhost/" + u + ".png"), table.getIcons().Select(u => u.url));
		Assert.Equal(new[] { "木框", "金框" }, table.getFrames().Select(u => u.name));
		// A URL with a "cache/" prefix still matches an icon, but the same icon asked for as a
		// Frame gives null.
		Assert.Equal("小熊", table.getItemByUrl("cache/http://localhost/icon/icon_2.png", UserinfoDataTable.eType.Icon).name);
		Assert.Null(table.getItemByUrl("http://localhost/icon/icon_2.png", UserinfoDataTable.eType.Frame));
	}
}
