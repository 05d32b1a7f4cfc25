/*
 * Fills an item slot's icon, count, optional new marker, description and use button from an item
 * record, or hides the slot for a null record. setData caches the message resource that
 * setItemLabelText uses, so the label method depends on a prior non-null setData.
 */
using UnityEngine;

public class ItemIcon : MonoBehaviour {

	public GameObject item;
	public UISprite itemSprite;
	public UILabel itemNumLabel;

	public GameObject tip;
	public UILabel descLabel;

	public GameObject buttonGO;

	public GameObject newTag;

	public ItemInfo.ItemData data;

	protected MessageResource msgRes_;
	
	public void setData( ItemInfo.ItemData _data, int itemNum, int itemAddNum )
	{
		data = _data;
		
		// A null record hides the slot and returns before msgRes_ is set.
		if (data == null) {
			item.SetActive( false );
			return;
		}
		
		msgRes_ = MessageResource.Instance;
		
		itemSprite.spriteName = _data.IconName;
		itemSprite.MakePixelPerfect();

		itemNumLabel.text = itemNum.ToString();
		
		//NEW
		if( newTag != null &&  itemAddNum>0 ){
			newTag.SetActive(true);
		}else if( newTag != null ){
			newTag.SetActive(false);	
		}
		
		item.SetActive( true );
		
		setItemLabelText(_data.Desc, _data.Num);
		
    // UseType 1 hides the button; any other value shows it.
    if(_data.UseType == 1){
      buttonGO.SetActive( false );
    } else {
      buttonGO.SetActive( true );
    }
	}

	public void TipEnable()
	{
		tip.SetActive( true );
	}

	public void TipDiable()
	{		
		tip.SetActive( false );
	}
	
	/** 情報用ラベルに設定する */
	public void setItemLabelText(string msg, int num)
	{
		if(descLabel!=null){
			descLabel.text = msg;
			// A description holding the casting control code has it replaced by num, so Num 3 puts
			// "3" there.
			if( msgRes_.isCtrlCode( descLabel.text, CTRL_CODE.CASTING ) ){
				descLabel.text = msgRes_.castCtrlCode( descLabel.text, CTRL_CODE.CASTING, num.ToString() );
			}
		}
	}
}
