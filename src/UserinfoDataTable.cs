/*
 * Loads a user-info parameter table from the XML asset "Parameter/Userinfo" and serves its icon
 * and frame entries. load must run before any getter, because the getters read info_, which load
 * fills; bLoaded_ turns repeat calls into no-ops. getIcons and getFrames rewrite each entry's url
 * in place into a full png address, then order the entries by ID and put event entries last. The
 * two lookups match a given URL against those rewritten entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UserinfoDataTable : MonoBehaviour{

	public enum eType
	{
		Icon = 1,
		Frame = 2,
	}
	
	//标识活动期间使用
	public enum eMarkEvent
	{
		EventMark = 1,//挙行イベント期間標識
		NOEventMark = 0//非挙行イベント期間標識
	}
	
	private UserinfoTab info_;
	public bool bLoaded_ = false;
	
	public void load(){
		if(bLoaded_){
			return;
		}
		TextAsset text = Resources.Load("Parameter/Userinfo",typeof(TextAsset)) as TextAsset;
		info_ = Xml.DeserializeObject<UserinfoTab>(text.text) as UserinfoTab;

		bLoaded_ = true;
	}
	
	/// <summary>
	/// ユーザーinfoパラメータ
	///  
	/// </summary>
	public Userinfo[] getUserInfos(){
		return info_.Userinfos;
	}
	
	public static UserinfoDataTable appendToDataTable(){
		// Reuses the UserinfoDataTable on the shared DataTable object and adds one only when none
		// is attached.
		var dt = GlobalRoot.Instance.getObject(GlobalObjectParam.eObject.DataTable).GetComponent<UserinfoDataTable>();
		if(dt==null)
		{
			dt=GlobalRoot.Instance.getObject(GlobalObjectParam.eObject.DataTable).AddComponent<UserinfoDataTable>();
		}
		return dt;
	}
	
	//获取所有icons
	public List<Userinfo> getIcons(){
		Userinfo info;
		SortedList<int, Userinfo> icons = new SortedList<int, Userinfo>();
		SortedList<int, Userinfo> eventIcons = new SortedList<int, Userinfo>();
		for (int i = 0; i < info_.Userinfos.Length; i++)
		{
			info = info_.Userinfos[i];
			// This changes the shared entry, so later calls see "png" and skip it; for example,
			// "a1" becomes url_ + "a1.png".
			if(info.url.Contains("png") ==  false)
			{
				info.url = WWWWrap.url_ + info.url + ".png";
			}
			if(info.type==(int)eType.Icon)//icons
			{
				if(info.mark==(int)eMarkEvent.NOEventMark)
				{
					// SortedList.Add throws if two entries in the same group have the same ID.
					icons.Add(info.ID,info);
				}
				else
				{
					eventIcons.Add(info.ID,info);
				}
			}
		}
		List<Userinfo> outIcons = new List<Userinfo>(icons.Values);
		List<Userinfo> outEventIcons = new List<Userinfo>(eventIcons.Values);
		// Non-event entries come first, and each group is in ascending ID order.
		outIcons.AddRange(outEventIcons);
		return outIcons;
	}

	/// <summary>
	/// 指定項目から探す
	/// </summary>
	/// <returns>The item from.</returns>
	/// <param name="url">メソッドパラメータ</param>
	/// <param name="src">メソッドパラメータ</param>
	public Userinfo getItemFrom(string url, List<Userinfo> src)
	{
		// A null or empty source list returns null.
		if(src == null || src.Count == 0)
		{
			return null;
		}
		for(int i = 0; i < src.Count; i ++)
		{
			Userinfo item = src[i];
			// An entry matches when its url is a substring of the given url, so the first such
			// entry in list order wins.
			if(url.Contains(item.url))
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// 指定項目を取得
	/// </summary>
	/// <returns>The item by URL.</returns>
	/// <param name="url">メソッドパラメータ</param>
	/// <param name="type">メソッドパラメータ</param>
	public Userinfo getItemByUrl(string url, eType type)
	{
		List<Userinfo> src;
		if(type == eType.Icon)
		{
			src = getIcons();
		}
		else
		{
			// Any type other than Icon falls back to frames.
			src = getFrames();
		}
		for(int i = 0; i < src.Count; i ++)
		{
			Userinfo item = src[i];
			if(url.Contains(item.url))
			{
				return item;
			}
		}
		return null;
	}

	//获取所有frames
	public List<Userinfo> getFrames(){
		Userinfo info;
		SortedList<int, Userinfo> frames = new SortedList<int, Userinfo>();
		SortedList<int, Userinfo> eventFrames = new SortedList<int, Userinfo>();
		for (int i = 0; i < info_.Userinfos.Length; i++)
		{
			info = info_.Userinfos[i];
			if(info.url.Contains("png") ==  false)
			{
				info.url = WWWWrap.url_ + info.url + ".png";
			}
			if(info.type==(int)eType.Frame)//frames
			{
				if(info.mark==(int)eMarkEvent.NOEventMark)
				{
					frames.Add(info.ID,info);
				}
				else
				{
					eventFrames.Add(info.ID,info);
				}
			}
		}
		List<Userinfo> outFrames = new List<Userinfo>(frames.Values);
		List<Userinfo> outEventFrames = new List<Userinfo>(eventFrames.Values);
		outFrames.AddRange(outEventFrames);
		return outFrames;
	}
}
