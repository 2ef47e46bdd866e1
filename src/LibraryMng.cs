/*
 * Shows the combine master table as a paged library of six reused slots. Start builds the slots
 * once and hides them, and Library mode shows them. Refresh fills each slot from the current page
 * and marks it open when the user table holds its combine_id.
 */
using UnityEngine;
using System.Collections.Generic;

public class LibraryMng : BaseMng
{
	const int MAX_ITEM = 6;

	private MCombineTable mCombine;
	private List<MCombineTable.Value> combineList;
	private List<LibraryItem> items = new List<LibraryItem>();
	private int maxPage;
	private int pageIndex;
	
	public UIGrid grid;
	public GameObject pageCtrlButtons;

	// Use this for initialization
	void Awake () {
		BaseAwake ();
	}
	
	void Start () {
		// Mテーブル取得
		mCombine = new MCombineTable(DB.Instance[C.DB_MASTER]);
		combineList = mCombine.Get();
		// Rounds up so a partial last page counts: 13 entries give 3 pages.
		maxPage = Mathf.CeilToInt(combineList.Count/(float)MAX_ITEM);

		// アイテム生成
		var obj = Resources.Load(ResPath.LibraryItem);
		for (int i = 0; i < MAX_ITEM; i++) {
			var go = Utils.Instantiate(obj, grid.transform);
			var item = go.GetComponent<LibraryItem>();
			items.Add(item);
		}

		// Grid再配置
		grid.Reposition();

		// 表示 / 非表示リフレッシュ
		Refresh();

		// The library stays hidden until ChangeModeType switches to Library mode.
		SetActive(false);
	}

	public void SetActive (bool value) {
		grid.gameObject.SetActive(value);
		pageCtrlButtons.SetActive(value);
		if (value) Refresh();
	}

	public void Prev () {
		pageIndex = Mathf.Max(--pageIndex, 0);
		Refresh();
	}

	public void Next () {
		// Stops at the last page, so repeated presses do not move past it.
		pageIndex = Mathf.Min(++pageIndex, maxPage-1);
		Refresh();
	}

	public override void ChangeModeType(ModeType newMode)
	{
		SetActive(newMode == ModeType.Library);
	}

	void Refresh () {
		// The user table is read again on each refresh, so the open state follows current user
		// data.
		var uDic = new UDictionaryTable(DB.Instance[C.DB_USER]);
		var uTbl = uDic.Get();

		var idx = pageIndex * MAX_ITEM;
		for (int i = 0; i < MAX_ITEM; i++) {
			// Slots past the list end are hidden: on page index 2 of 13 entries, only slot 0
			// shows.
			if (idx+i < 0 || idx+i >= combineList.Count) {
				items[i].gameObject.SetActive(false);
				continue;
			}
			items[i].gameObject.SetActive(true);
			var val = combineList[idx+i];
			items[i].Set(idx+i, uTbl.Contains(val.combine_id), val.combine_id, OnItemClick);
		}
	}

	void OnItemClick (LibraryItem sender) {
		// Clicks on entries that are not open do nothing.
		if (sender.Open) {
			var val = mCombine.GetItem(sender.CombineID);
			LibraryDialog.Show(sender.Index, val.title, val.desc);
		}
	}
}
