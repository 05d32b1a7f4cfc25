using System.Collections;
using System.Linq;
using Xunit;

public class ItemTests
{
	private readonly Scene scene_ = Scene.lay();
	private readonly SaveUserData user_ = SaveData.Instance.getGameData().getUserData();

	private ItemInfo.ItemData item(int id)
	{
		return GlobalRoot.Instance.getObject(GlobalObjectParam.eObject.DataTable).GetComponent<ItemDataTable>().getItemInfo(id);
	}

	/// <summary>
	/// ItemUtil's StartCoroutine runs UseItem up to its first yield at once, so the asserts after a
	/// call see its effects.
	/// </summary>
	private void use(int id, ItemUtil.OnCallBack callback = null)
	{
		ItemUtil.Instance.StartCoroutine(ItemUtil.Instance.UseItem(id, callback));
	}

	[Fact]
	public void iconShowsTheItem()
	{
		ItemIcon icon = scene_.itemIcon;
		// A last argument of 0 hides the new tag and shows the use button; 1 does the opposite.
		icon.setData(item(2), 3, 0);
		Assert.Equal("item_heart", icon.itemSprite.spriteName);
		Assert.Equal("3", icon.itemNumLabel.text);
		Assert.Equal("恢复2点体力", icon.descLabel.text);
		Assert.False(icon.newTag.activeInHierarchy);
		Assert.True(icon.buttonGO.activeInHierarchy);

		icon.setData(item(5), 1, 1);
		Assert.True(icon.newTag.activeInHierarchy);
		Assert.False(icon.buttonGO.activeInHierarchy);
		icon.TipEnable();
		Assert.True(icon.tip.activeInHierarchy);
		icon.TipDiable();
		Assert.False(icon.tip.activeInHierarchy);

		// Null data hides the whole item object.
		icon.setData(null, 0, 0);
		Assert.False(icon.item.activeInHierarchy);
	}

	[Fact]
	public void effectStringListsRewards()
	{
		Assert.Equal("获得：100[d69a29]金币[-] 5[5d40CB]钻石[-] ", ItemUtil.Instance.GetItemEffectString(1));
		Assert.Equal("获得：2[d33a4b]体力[-] ", ItemUtil.Instance.GetItemEffectString(2));
		Assert.Equal("获得：[eb6100]金币袋[-]x2  [eb6100]体力药水[-]x1  ", ItemUtil.Instance.GetItemEffectString(3));
		// Item 5 has no reward, so its string is empty.
		Assert.Equal("", ItemUtil.Instance.GetItemEffectString(5));
	}

	[Fact]
	public void effectInfoGivesRewardsAndDrops()
	{
		ItemUtil.ItemEffect effect = ItemUtil.Instance.GetItemEffectInfo(3);
		Assert.Equal(new[] { "金币袋:2", "体力药水:1" }, effect.items.Select(i => i.info.Name + ":" + i.num));
		effect = ItemUtil.Instance.GetItemEffectInfo(1);
		Assert.Equal(new[] { 100, 5, 0 }, new[] { effect.coin, effect.jewel, effect.energy });
		// Item 1 gives only coins and jewels, so there is no list of dropped items at all, rather
		// than an empty one.
		Assert.Null(effect.items);
	}

	[Fact]
	public void currentStageItemIsTheFirstAboveThePlayer()
	{
		// The expected IDs are 3 at stage number 0, 4 at 1, and still 4 at 9, where no later item
		// exists.
		user_.itemStageNum_ = 0;
		Assert.Equal(3, ItemUtil.Instance.GetCurrentStageItem().ID);
		user_.itemStageNum_ = 1;
		Assert.Equal(4, ItemUtil.Instance.GetCurrentStageItem().ID);
		user_.itemStageNum_ = 9;
		Assert.Equal(4, ItemUtil.Instance.GetCurrentStageItem().ID);
	}

	[Fact]
	public void usingAnItemGrantsItsEffectAndUsesItUp()
	{
		user_.heartInfinite_ = false;
		// One heart plus item 2's two gives 3, which is within HeartMax 5 and shows on the heart
		// label.
		user_.heart_ = 1;
		for (int id = 1; id <= 3; id++) {
			user_.setItemNum(id, 1);
		}
		int coin = user_.coin_, jewel = user_.bonusJewel_;
		int called = 0;
		// The callback receives the used ID and must return an IEnumerator; an empty one ends at
		// once.
		use(1, id => { called = id; return Enumerable.Empty<object>().GetEnumerator(); });
		Assert.Equal(1, called);
		Assert.Equal((coin + 100).ToString(), scene_.mainMenu.coinLabel_.text);
		Assert.Equal((jewel + 5).ToString(), scene_.mainMenu.jewelLabel_.text);
		Assert.Contains((int)PrivilegeUtil.ePrivilegeType.DoubleCoin, user_.privileges_);

		use(2);
		Assert.Equal("3", scene_.mainMenu.getHeartMenu().heartLabel_.text);
		use(3);
		// Item 1 goes from 1 to 0 when used, then gains 2 from item 3's drop, ending at 2; item 2
		// goes from 1 to 0, then gains 1; item 3 ends at 0.
		Assert.Equal(new[] { 2, 1, 0 }, new[] { user_.getItemNum(1), user_.getItemNum(2), user_.getItemNum(3) });
		// A new SaveData reads save.json again, so this checks that the counts were written to
		// disk, not just kept in memory.
		Assert.Equal(2, new SaveData().getGameData().getUserData().getItemNum(1));
	}

	[Fact]
	public void refusedItemsChangeNothing()
	{
		user_.setItemNum(2, 1);
		user_.setItemNum(4, 1);
		user_.heart_ = 4;
		user_.heartInfinite_ = true;
		// While hearts are infinite, item 2 is refused with a tip and nothing changes.
		use(2);
		Assert.Equal("体力无限期间不能使用", UIUtil.Instance.tipLabel_.text);
		user_.heartInfinite_ = false;
		// Four hearts plus 2 would be 6, above HeartMax 5, so the item is refused and both the
		// hearts and the count stay the same.
		use(2);
		Assert.Equal("体力超出上限", UIUtil.Instance.tipLabel_.text);
		Assert.Equal(4, user_.heart_);
		Assert.Equal(1, user_.getItemNum(2));

		int coin = user_.coin_;
		use(4);
		Assert.Equal("第5关解锁后才能使用", UIUtil.Instance.tipLabel_.text);
		Assert.True(UIUtil.Instance.tipLabel_.gameObject.activeInHierarchy);
		Assert.Equal(coin, user_.coin_);
		Assert.Equal(1, user_.getItemNum(4));
		// Two seconds later the tip is expected to be hidden again.
		UnityEngine.EngineLoop.pass(2);
		Assert.False(UIUtil.Instance.tipLabel_.gameObject.activeInHierarchy);
	}
}
