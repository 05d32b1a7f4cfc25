/*
 * Looks up item definitions in the data table and turns each item's JSON effect text into a reward
 * description, a structured summary, or an applied grant. The table component is fetched once by
 * GetTable and cached, and every public method calls it first. The three effect readers each treat
 * effect text shorter than 10 characters as "no effect" and read the coin, jewels and energy keys.
 * UseItem runs as a coroutine: it checks the player's hearts and stage unlock, grants the rewards,
 * takes one of the used item from the saved counts, saves, refreshes the main menu and then starts
 * the optional callback.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class ItemUtil : SingletonMonoBehaviour<ItemUtil>
{
	/// <summary>
	/// Plain result holder filled by GetItemEffectInfo; all values stay at zero or null when the
	/// item is missing or has no effect.
	/// </summary>
	public class ItemEffect
	{
		public class ItemData
		{
			public int ID = 0;
			public int num = 0;
			public ItemInfo.ItemData info = null;
		}
        public int coin = 0;
		public int jewel = 0;
		public int energy = 0;
		public ItemData[] items = null;
	}
	/// <summary>
	/// Follow-up coroutine that UseItem starts with the used item's ID after the grant has been
	/// saved.
	/// </summary>
	public delegate IEnumerator OnCallBack(int itemID);

	private ItemDataTable tbl = null;
	/// <summary>
	/// Lazily caches the ItemDataTable component of the global data-table object, so later calls
	/// skip the lookup.
	/// </summary>
	private void GetTable()
	{
		if( tbl == null )
		{
			GameObject dataTable = GlobalRoot.Instance.getObject(GlobalObjectParam.eObject.DataTable);
			tbl = dataTable.GetComponent<ItemDataTable>();
		}
	}
	/// <summary>
	/// Walks items in table order, skipping those with Stage 0 or below. It returns the first item
	/// whose Stage is above the player's item stage number, or else the last positive-stage item,
	/// or null if there is none. With stages 0, 3, 5, 8 and a player value of 4, stage 3 is kept
	/// and the loop breaks at 5.
	/// </summary>
	public ItemInfo.ItemData GetCurrentStageItem()
	{
		GetTable();
		
		ItemInfo.ItemData ret = null;
		ItemInfo info = tbl.getInfo();
		for( int index = 0; index < info.ItemDatas.Length; index++ )
		{
			if( info.ItemDatas[index].Stage <= 0){
				continue;
			}
			ret = info.ItemDatas[index];
			if( ret.Stage > Bridge.PlayerData.getItemStageNum() )
				break;
		}

		return ret;
	}
  
    public string GetItemEffectString(int id)
    {
		// Coin and jewels are appended whenever they are non-zero, including negative amounts, but
		// energy only when it is positive.
		string str = "获得：";
		GetTable();

		ItemInfo.ItemData itemData = tbl.getItemInfo(id);
        if (itemData != null)
        {
            string effectStr = itemData.Effect;
            if (effectStr.Length < 10)
            {
                // A known item with short effect text yields an empty string, while an unknown
                // item yields the bare prefix.
                return string.Empty;
            }
            JsonData json = JsonMapper.ToObject(effectStr);
            JsonData energyObj = json["energy"];
            JsonData coinObj = json["coin"];
            JsonData jewelsObj = json["jewels"];
            
            if ((int)coinObj != 0)
            {
				str += (int)coinObj +"[d69a29]金币[-] ";
            }
            if ((int)jewelsObj != 0)
            {
				str += (int)jewelsObj +"[5d40CB]钻石[-] ";
            }
			int energyNum = (int)energyObj;
			if( energyNum > 0 ){
				str += energyNum + "[d33a4b]体力[-] ";
            }

            JsonData itemListObj = json["dropItemList"];
            for (int i = 0; i < itemListObj.Count; ++i)
            {
                JsonData dropItemObj = itemListObj[i];
				int itemID = (int)dropItemObj["itemID"];
				int num = (int)dropItemObj["num"];
				ItemInfo.ItemData item = tbl.getItemInfo(itemID);
				// Bracketed hex codes and "[-]" wrap each label as colour markup, and every drop
				// is written as name, "x" and count.
				str += "[eb6100]"+item.Name +"[-]x" + num + "  ";
            }
        }
		return str;
    }

	public ItemEffect GetItemEffectInfo(int id){
		ItemEffect itemeffect = new ItemEffect();
		GetTable();

		ItemInfo.ItemData itemData = tbl.getItemInfo(id);
        if (itemData != null)
        {
            string effectStr = itemData.Effect;
            if (effectStr.Length < 10)
            {
                return itemeffect;
            }
            JsonData json = JsonMapper.ToObject(effectStr);
            JsonData energyObj = json["energy"];
            JsonData coinObj = json["coin"];
            JsonData jewelsObj = json["jewels"];

			itemeffect.coin = (int)coinObj;
			itemeffect.jewel= (int)jewelsObj;
			itemeffect.energy = (int)energyObj;
			
            JsonData itemListObj = json["dropItemList"];
			// items stays null for an empty drop list, so callers must check it before indexing.
			if( itemListObj.Count > 0 ){
				itemeffect.items = new ItemEffect.ItemData[itemListObj.Count];
				for (int i = 0; i < itemListObj.Count; ++i)
	            {
					itemeffect.items[i] = new ItemEffect.ItemData();
	                JsonData dropItemObj = itemListObj[i];
	                if (dropItemObj == null)
	                {
	                    // A null entry ends the loop, which leaves this slot at its defaults and
	                    // any later slots null.
	                    break;
	                }
					itemeffect.items[i].ID = (int)dropItemObj["itemID"];
					itemeffect.items[i].num = (int)dropItemObj["num"];
					itemeffect.items[i].info = tbl.getItemInfo(itemeffect.items[i].ID);
	            }
			}
        }
		return itemeffect;
	}

    public IEnumerator UseItem(int id, OnCallBack callback)
    {
        SaveUserData userData = SaveData.Instance.getGameData().getUserData();
		MainMenu mainMenu = GlobalRoot.Instance.getObject(GlobalObjectParam.eObject.MapMainUI).GetComponent<MainMenu>();
		GetTable();

		ItemInfo.ItemData itemData = tbl.getItemInfo(id);
        if (itemData != null)
        {
            string effectStr = itemData.Effect;
            if (effectStr.Length < 10)
            {
                yield break;
            }
            JsonData json = JsonMapper.ToObject(effectStr);
            JsonData energyObj = json["energy"];
            JsonData coinObj = json["coin"];
            JsonData jewelsObj = json["jewels"];
			
			int energyNum = (int)energyObj;
			// The checks run in order (infinite hearts, heart cap, then stage lock), and each one
			// stops the coroutine with a tip before anything is granted or the item is used up.
			if (Bridge.PlayerData.getHeartInfinite() && energyNum > 0)
			{
			    StartCoroutine(UIUtil.AutoInstance.moveTips(MessageResource.Instance.getMessage(1000180)));
			    yield break;
			}
            // With 4 hearts and an energy of 2, a cap of 5 would be passed (6), so the item is
            // refused.
            if (Bridge.PlayerData.getHeart() + energyNum > Constant.HeartMax)
            {
                StartCoroutine(UIUtil.AutoInstance.moveTips(MessageResource.Instance.getMessage(1000181)));
                yield break;
            }

            //判断关卡解锁状态
            int currStageNum = Bridge.PlayerData.getCurrentStage();
            // A locked item is refused before anything is granted or used up.
            if (itemData.Stage > currStageNum)
            {
                string tipContent = MessageResource.Instance.getMessage(1000107);
                // The required stage number is put into the message so the tip can show which
                // stage unlocks the item.
                tipContent = MessageResource.Instance.castCtrlCode(tipContent,CTRL_CODE.CASTING,itemData.Stage.ToString());
                StartCoroutine(UIUtil.AutoInstance.moveTips(tipContent));
                yield break;
            }

            try
            {
                JsonData privilegeObj = json["privilege"];
                if (privilegeObj != null)
                {
                    switch ((int)privilegeObj)
                    {
                        case (int)PrivilegeUtil.ePrivilegeType.DoubleCoin:
                            PrivilegeUtil.Instance.SetDoubleCoin();
                            break;
                        
                        case (int)PrivilegeUtil.ePrivilegeType.BubblePlus:
                            PrivilegeUtil.Instance.SetBubblePlus();
                            break;
                        
                        case (int)PrivilegeUtil.ePrivilegeType.GiftBubble:
                            PrivilegeUtil.Instance.SetGiftBubble();
                            break;
                        
                        case (int)PrivilegeUtil.ePrivilegeType.ScorePlus:
                            PrivilegeUtil.Instance.SetScorePlus();
                            break;

                        case (int)PrivilegeUtil.ePrivilegeType.SuperGuide:
                            PrivilegeUtil.Instance.SetSuperGuide();
                            break;

                        default:
                            break;
                    }
                }
            }catch{}
            if ((int)coinObj != 0)
            {
                Bridge.PlayerData.addCoin((int)coinObj);
            }
            if ((int)jewelsObj != 0)
            {
                Bridge.PlayerData.setBonusJewel(Bridge.PlayerData.getBonusJewel() + (int)jewelsObj);
            }

			
            // Energy and drop items are exclusive here: an effect with positive energy adds hearts
            // through the heart menu and skips its dropItemList.
            if (energyNum > 0)
            {
				mainMenu.getHeartMenu().addHeart(energyNum);
			}
			else
			{
				//判断物品对应的奖励，增加本地数据
				JsonData itemListObj = json["dropItemList"];
				for (int i = 0; i < itemListObj.Count; ++i)
				{
					JsonData dropItemObj = itemListObj[i];
					int itemID = (int)dropItemObj["itemID"];
					int num = (int)dropItemObj["num"];
					userData.setItemNum(itemID, userData.getItemNum(itemID) + num);
				}
			}
            // The used item's count drops by one only after every grant, and the save happens next
            // so that both are stored together.
            userData.setItemNum(id, userData.getItemNum(id) - 1);
			userData.save();
			mainMenu.update();
            
            if (callback != null)
            {
                StartCoroutine(callback(id));
            }

        }
    }
}
