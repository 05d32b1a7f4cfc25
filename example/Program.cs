// The start: it does the engine's part. It lays out the scene that the game's scene would hold, then plays
// each job once as a player would and prints what came back.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds the components that lay() builds, so Main and the test classes can reach them without
/// searching the hierarchy.
/// </summary>
public class Scene
{
	public DialogManager dialogManager;
	public DialogPaySelect paySelect;
	public DialogBindAccount bindAccount;
	public ItemIcon itemIcon;
	public MainMenu mainMenu;
	public BagMenu bagMenu;
	public MainButtonMenu mainButtonMenu;

	/// <summary>Presses the dialog's button the way NGUI does.</summary>
	public static void press(DialogBase dialog, string button)
	{
		// The button is looked up among the dialog's direct children by name, and OnButton is sent
		// with it to every component on the dialog object; a name that dialog<T> did not create
		// gives null from Find and so a NullReferenceException.
		dialog.gameObject.SendMessage("OnButton", dialog.transform.Find(button).gameObject);
	}

	public static Scene lay()
	{
		EngineLoop.reset();
		Scene scene = new Scene();
		GlobalRoot root = new GameObject("GlobalRoot").AddComponent<GlobalRoot>();
		GameObject dataTable = child("DataTable", root.gameObject);
		GameObject mapMainUI = child("MapMainUI", root.gameObject);
		GameObject mapMainUI2 = child("MapMainUI2", root.gameObject);
		root.objects_ = new[] { dataTable, mapMainUI, mapMainUI2 };
		dataTable.AddComponent<ItemDataTable>();

		scene.mainMenu = mapMainUI.AddComponent<MainMenu>();
		scene.mainMenu.coinLabel_ = label("Coin", mapMainUI);
		scene.mainMenu.jewelLabel_ = label("Jewel", mapMainUI);
		scene.mainMenu.heartMenu_ = child("HeartMenu", mapMainUI).AddComponent<HeartMenu>();
		scene.mainMenu.heartMenu_.heartLabel_ = label("Heart", scene.mainMenu.heartMenu_.gameObject);
		scene.mainButtonMenu = child("MainButtonMenu", mapMainUI).AddComponent<MainButtonMenu>();
		// The flash starts inactive, so if it is seen active later, the game code switched it on;
		// Main and MapTests read slot 0.
		scene.mainButtonMenu.flashes_[(int)MainButtonMenu.eMenuBtn.NewbieGift] = child("NewbieGiftFlash", scene.mainButtonMenu.gameObject, false);

		scene.bagMenu = child("BagMenu", mapMainUI2).AddComponent<BagMenu>();
		scene.bagMenu.newBagNumLabel_ = label("NewBagNum", scene.bagMenu.gameObject);
		// The badge and the friend-task icon also start hidden, so their later state comes from
		// the game code.
		scene.bagMenu.newBagNumLabel_.gameObject.SetActive(false);
		scene.bagMenu.friendTaskIcon_ = child("FriendTaskIcon", scene.bagMenu.gameObject, false);

		ItemIcon icon = scene.itemIcon = child("ItemIcon", mapMainUI2).AddComponent<ItemIcon>();
		icon.item = child("Item", icon.gameObject);
		icon.itemSprite = icon.item.AddComponent<UISprite>();
		icon.itemNumLabel = label("ItemNum", icon.item);
		icon.newTag = child("NewTag", icon.item);
		icon.buttonGO = child("UseButton", icon.item);
		icon.tip = child("Tip", icon.gameObject, false);
		icon.descLabel = label("Desc", icon.tip);

		child("ItemUtil", root.gameObject).AddComponent<ItemUtil>();
		child("PrivilegeUtil", root.gameObject).AddComponent<PrivilegeUtil>();
		child("MissionManager", root.gameObject).AddComponent<MissionManager>();
		scene.dialogManager = child("DialogManager", root.gameObject).AddComponent<DialogManager>();
		// Each name listed becomes a child of the dialog, and every name given to press must be
		// one of them.
		scene.paySelect = dialog<DialogPaySelect>(scene.dialogManager, "Close_Button", "Button", "Button1", "Button3", "Button4");
		scene.bindAccount = dialog<DialogBindAccount>(scene.dialogManager, "Close_Button", "Draw_Button");
		return scene;
	}

	/// <summary>
	/// Every new object is registered with EngineLoop; an inactive parent hides its children
	/// through activeInHierarchy even when they are set active.
	/// </summary>
	private static GameObject child(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	private static UILabel label(string name, GameObject parent)
	{
		return child(name, parent).AddComponent<UILabel>();
	}

	/// <summary>
	/// The dialog object starts inactive, so it stays hidden until openDialog activates it, and its
	/// buttons are made before the component so they already exist when T's Awake runs.
	/// </summary>
	private static T dialog<T>(DialogManager manager, params string[] buttons) where T : DialogBase, new()
	{
		GameObject go = child(typeof(T).Name, manager.gameObject, false);
		foreach (string button in buttons) {
			child(button, go);
		}
		return go.AddComponent<T>();
	}
}

public static class Program
{
	public static void Main()
	{
		// Set before anything builds SaveData, whose constructor reads save.json from this folder;
		// a save.json left there by an earlier run is read back.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "example-save");
		Scene scene = Scene.lay();

		Console.WriteLine("== bind account");
		scene.dialogManager.openDialog(scene.bindAccount);
		// Main sets no "platform" string, so this press follows whatever default DialogBindAccount
		// reads; DialogTests shows a sign-in only for "pitaya".
		Scene.press(scene.bindAccount, "Draw_Button");
		Console.WriteLine("sign-in asked: " + SDKManager.SDK360.Instance.loginRequests + ", dialog open: " + scene.bindAccount.gameObject.activeInHierarchy);

		Console.WriteLine("== pay select");
		scene.dialogManager.openDialog(scene.paySelect);
		Scene.press(scene.paySelect, "Button1");
		Scene.press(scene.paySelect, "Close_Button");
		Console.WriteLine("billed: " + string.Join(",", SDKManager.SDK360.Instance.billingRequests) + ", dialog open: " + scene.paySelect.gameObject.activeInHierarchy);
		Console.WriteLine("sounds: " + string.Join(",", AudioSource.played));

		Console.WriteLine("== items");
		SaveUserData user = SaveData.Instance.getGameData().getUserData();
		// One of each of items 1 to 4, so each UseItem below has a copy to use.
		for (int id = 1; id <= 4; id++) {
			user.setItemNum(id, 1);
		}
		// Two hearts leave room for item 2's two hearts under HeartMax 5: 2 + 2 = 4, while
		// ItemTests shows that 4 + 2 = 6 is refused.
		user.heart_ = 2;
		ItemDataTable table = GlobalRoot.Instance.getObject(GlobalObjectParam.eObject.DataTable).GetComponent<ItemDataTable>();
		// A last argument of 1 shows the new tag and hides the use button, as ItemTests checks.
		scene.itemIcon.setData(table.getItemInfo(3), 1, 1);
		scene.itemIcon.TipEnable();
		Console.WriteLine("icon: " + scene.itemIcon.itemSprite.spriteName + " x" + scene.itemIcon.itemNumLabel.text + ", " + scene.itemIcon.descLabel.text + ", new: " + scene.itemIcon.newTag.activeInHierarchy);
		Console.WriteLine("effect of 3: " + ItemUtil.Instance.GetItemEffectString(3));
		ItemUtil.ItemEffect effect = ItemUtil.Instance.GetItemEffectInfo(1);
		Console.WriteLine("effect info of 1: coin " + effect.coin + ", jewel " + effect.jewel + ", energy " + effect.energy);
		Console.WriteLine("current stage item: " + ItemUtil.Instance.GetCurrentStageItem().Name);
		foreach (int id in new[] { 1, 2, 3, 4 }) {
			// StartCoroutine runs the routine up to its first yield at once, so the next line sees
			// what the use did without any time passing.
			ItemUtil.Instance.StartCoroutine(ItemUtil.Instance.UseItem(id, null));
			Console.WriteLine("used " + id + ": coins " + scene.mainMenu.coinLabel_.text + ", jewels " + scene.mainMenu.jewelLabel_.text + ", hearts " + user.heart_
				+ ", items " + string.Join(" ", Enumerable.Range(1, 4).Select(i => i + ":" + user.getItemNum(i))) + ", tip: " + UIUtil.AutoInstance.tipLabel_.text);
		}

		Console.WriteLine("== mission checks");
		PreviewLabs.PlayerPrefs.SetLong(SaveKeys.UserFirstLoginTimeUtc, DateTime.UtcNow.Ticks);
		PreviewLabs.PlayerPrefs.SetInt(SaveKeys.StageDataClearCountToday, 1);
		// Ten seconds is 100 frames of 100 ms, and any invokes and waiting coroutines that fall
		// due in that span fire.
		EngineLoop.pass(10);
		// Three more of item 2 are added after the first checks; MapTests shows such a gain on the
		// bag badge after the next pass.
		user.setItemNum(2, user.getItemNum(2) + 3);
		EngineLoop.pass(2);
		Console.WriteLine("bag badge: " + scene.bagMenu.newBagNumLabel_.text + ", newbie gift flashing: " + scene.mainButtonMenu.flashes_[0].activeInHierarchy
			+ ", friend task icon: " + scene.bagMenu.friendTaskIcon_.activeInHierarchy + ", friend tasks: " + MissionManager.Instance.getFriendTasklist().Count);

		Console.WriteLine("== user icons");
		UserinfoDataTable userinfo = UserinfoDataTable.appendToDataTable();
		userinfo.load();
		Console.WriteLine("icons: " + string.Join(" ", userinfo.getIcons().Select(u => u.url)));
		Console.WriteLine("frames: " + string.Join(" ", userinfo.getFrames().Select(u => u.url)));

		Console.WriteLine("== logger");
		Logger.ForceLog("example", "done");
		// Closed first so the listing comes after the logger is done; Max picks the .log name that
		// sorts last.
		Logger.Instance.Close();
		Console.WriteLine("log written: " + Directory.GetFiles(Application.persistentDataPath, "*.log").Max());
	}
}
