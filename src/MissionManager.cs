using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Polls, from a repeating timer, the saved player state and the item table, and drives three menu
/// indicators: the new-gift button flash, the bag's new-item count and the friend-task icon.
/// Mission definitions are loaded once from a resource into a static table that the other methods
/// read.
/// </summary>
public class MissionManager : MonoBehaviour
{
		private const int FRIEND_TASK_MAX_ID = 15;
		protected SaveUserData userData_;
		private ItemInfo info;
		private BagMenu bagMenu;
		private int newItemNum;
		private int newItemText;
		/// <summary>
		/// Baseline of owned item totals; -1 means no baseline has been taken yet, so the first
		/// check records one and shows no badge.
		/// </summary>
		private int lastItemNum = -1;
		private static MissionManager instance_;
		public static MissionTab missionTab_ = null;
		private MainButtonMenu mainButtonMenu_;
		private BagMenu bagMenu_;
		private List<MissionManager.MissionTab.Mission> friendTaskList;

		public static MissionManager Instance {
				get { return instance_; }
		}

		void Awake()
		{
				GetMissionTab();
				// MissionCheck first runs 10 seconds after Awake and then every 2 seconds.
				InvokeRepeating ("MissionCheck", 10, 2);
				instance_ = this;
		}

		/// <summary>
		/// Loads and caches the table on first use, so later calls, and readers of missionTab_, get
		/// the same instance.
		/// </summary>
		public static MissionTab GetMissionTab()
		{
				if (missionTab_ == null) {
					 
						TextAsset tx = Resources.Load ("Parameter/Mission", typeof(TextAsset)) as TextAsset; 

						missionTab_ = Xml.DeserializeObject<MissionTab> (tx.text) as MissionManager.MissionTab;
				} 
				return missionTab_;
		}

		private void MissionCheck ()
		{
				// With no network reachability all three checks are skipped for this tick.
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					return;
				}
				StartCoroutine (CheckMissionBtn ());
				StartCoroutine (CheckNewItems ());
				StartCoroutine (CheckFriendTaskIcon ());
		}

		private void CheckItemInfo ()
		{
				if (info == null && GlobalRoot.Instance != null) {
						var table = GlobalRoot.Instance.getObject(GlobalObjectParam.eObject.DataTable);
						if (table != null) {
								var itemDataTable = table.GetComponent<ItemDataTable>();
								if (itemDataTable != null)
								{
										info = itemDataTable.getInfo();
								}
						}
				}
		}

		private void CheckUserData ()
		{
				if (userData_ == null && SaveData.Instance != null) {
						var gameData = SaveData.Instance.getGameData();
						if (gameData != null)
						{
								this.userData_ = gameData.getUserData();
						}
				}
		}

		void CheckBagMenu ()
		{
				if (bagMenu == null) {
					this.bagMenu = FindObjectOfType<BagMenu>();
				}
		}

		IEnumerator CheckNewItems ()
		{
				CheckItemInfo ();
				CheckUserData ();
				CheckBagMenu ();
				// Each cached reference is looked up again on every tick until it is found, so the
				// check does nothing until all three exist.
				if (info == null || this.userData_ == null || bagMenu == null) {
						yield break;
				}
				int itemTotalNum = 0;
				ItemInfo.ItemData data = null;
				for (int i = 0; i < info.ItemDatas.Length; i++) {
						data = info.ItemDatas [i]; 
						// Items whose OnMarket field equals this literal are left out of the
						// total.
						if (data.OnMarket == "0x0 ") {
								continue;
						}
						int num = this.userData_.getItemNum (data.ID);
						if (num > 0) {
								itemTotalNum += num;
						}
				}

				// Example: baseline 10, total rises to 13, badge 0, so newItemNum = Clamp(3, 0,
				// 99) = 3 and the badge shows 3. The lower bound of newItemText keeps the badge
				// from shrinking when items are used up.
				if (lastItemNum >= 0 && itemTotalNum > lastItemNum) {
						newItemNum = Mathf.Clamp (itemTotalNum - lastItemNum, newItemText, 99);
						if (newItemText != newItemNum) {
								newItemText = newItemNum;
								bagMenu.setNewBagNum (newItemText);
						}
				}
				// Subtracting the pending count keeps the baseline at the level before the unseen
				// items arrived, so the badge keeps growing until ClearNewItemCount is called.
				lastItemNum = Mathf.Clamp (itemTotalNum - newItemNum, 0, 9999);
		}

		public void ClearNewItemCount ()
		{
				// Moves the pending items into the baseline, so they are not counted again on the
				// next tick.
				lastItemNum += newItemNum;
				newItemNum = 0;
				newItemText = 0;

				if (bagMenu != null) {
						bagMenu.setNewBagNum(0);
				}
		}

		IEnumerator CheckMissionBtn ()
		{
				ItemInfo.ItemData currMissionData = ItemUtil.Instance.GetCurrentStageItem ();
				// Reads the clear count of the stage just before the current stage item's stage;
				// if that stage has been cleared, the gift button flashes and the newbie checks
				// are skipped.
				int stageClearCount = PreviewLabs.PlayerPrefs.GetInt (SaveKeys.getStageDataClearCountKey (currMissionData.Stage - 1));
				if (stageClearCount > 0) {
						if (mainButtonMenu_ == null) {
								mainButtonMenu_ = FindObjectOfType<MainButtonMenu> ();
						}

						if (mainButtonMenu_ && mainButtonMenu_.gameObject.activeInHierarchy) {
								mainButtonMenu_.flash (MainButtonMenu.eMenuBtn.NewbieGift);
						}

						yield break;
				}

				int todayClearCount = PreviewLabs.PlayerPrefs.GetInt (SaveKeys.StageDataClearCountToday);
				DateTime nowDate = PreviewLabs.PlayerPrefs.getDateTimeNow ();
				DateTime firstLoginDate = new DateTime (PreviewLabs.PlayerPrefs.GetLong (SaveKeys.UserFirstLoginTimeUtc), DateTimeKind.Utc);
				bool isTodayMissionClear = PreviewLabs.PlayerPrefs.GetBool (SaveKeys.IsTodayNewbieMissionClear, false);
				int newbieMissionIndex = PreviewLabs.PlayerPrefs.GetInt (SaveKeys.NewbieMissionClearCount);
				// The day difference compares calendar dates, so the window covers the first-login
				// date and the six dates after it.
				if ((nowDate.Date - firstLoginDate.Date).Days < 7) { //七天以内创建的用户
						if (!isTodayMissionClear) {//今日大礼包还没有领取
								if (newbieMissionIndex < 7) { //新手大礼包还没有走完
										//这里是新手大礼包的检测
										if (missionTab_.Missions [newbieMissionIndex].num <= todayClearCount) { //今天已经完成了一个新手派对！
												if (mainButtonMenu_ == null) {
														mainButtonMenu_ = FindObjectOfType<MainButtonMenu> ();
												}
												
												if (mainButtonMenu_ && mainButtonMenu_.gameObject.activeInHierarchy) {
														mainButtonMenu_.flash (MainButtonMenu.eMenuBtn.NewbieGift);
												}

												yield break;
										}
								}
						}
				}

		}

		IEnumerator CheckFriendTaskIcon ()
		{
				if (bagMenu_ == null) {
						// Fills bagMenu_ from MapMainUI2; this is a separate reference from the
						// bagMenu used by CheckNewItems.
						GameObject mapMainUI2 = GlobalRoot.Instance.getObject (GlobalObjectParam.eObject.MapMainUI2);
						if (mapMainUI2 != null) {
								bagMenu_ = mapMainUI2.GetComponentInChildren<BagMenu> ();
						}
				}

				if (bagMenu_ != null) {
						int friendTaskID = PreviewLabs.PlayerPrefs.GetInt (SaveKeys.FriendTaskID);
						// The icon stays visible while the saved friend-task ID is below 15.
						bagMenu_.setFriendTaskIconVisible (friendTaskID < FRIEND_TASK_MAX_ID);
				}
				yield break;
		}

		/// <summary>
		/// 知り合いに会おう挑戦が遊べるか
		/// </summary>
		/// <returns>正常: true</returns>
		public bool getFriendTaskEnable ()
		{
				int id = PreviewLabs.PlayerPrefs.GetInt (SaveKeys.FriendTaskID);
				return id < FRIEND_TASK_MAX_ID;
		}

		/// <summary>
		/// 知り合いに会おうの挑戦一覧を返す
		/// </summary>
		/// <returns>知り合いの挑戦一覧</returns>
		public List<MissionTab.Mission> getFriendTasklist ()
		{
				// Built on the first call from missionTab_, which must already be loaded. Only
				// missions with ConditionType 2 are kept, and later calls return the same list.
				if (friendTaskList == null) {
						friendTaskList = new List<MissionTab.Mission> ();
						foreach (var item in missionTab_.Missions) {
								if (item.ConditionType == 2) {
										friendTaskList.Add (item);
								}
						}
				}
				return friendTaskList;
		}

		public class MissionTab
		{
				public Mission[] Missions;

				public class Mission
				{
						public int ID;
						public int ConditionType; 
						public int num;
						public int num2;
						public int itemID;
						public string Desc;
				}
		}
	
}
