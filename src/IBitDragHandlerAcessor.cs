using UnityEngine;

/// <summary>
/// Gui.IBitDragHandlerAcessor
/// </summary>
public interface IBitDragHandlerAcessor {
	BitDragManager DragManager { get; }
	/// <summary>
	/// The drop-target side of a drag. DragHandler is settable so it can be linked after creation.
	/// </summary>
	IBitDragHandler DragHandler { get; set; }
	
	/// <summary>
	/// 拖动物件可否放置。
	/// </summary>
	bool CanDrop(IBitDragTransferable dragTransferable);
	
	/// <summary>
	/// 当物件放置时回调。
	/// </summary>
	void OnDrop(IBitDragTransferable dragTransferable, Vector2 mousePosition);
	
	/// <summary>
	/// 当物件放置到无管理区域时回调。
	/// </summary>
	void OnDropNowhere(IBitDragTransferable dragTransferable);
	
	/// <summary>
	/// 拖动结束时回调。
	/// </summary>
	void DragEnd(IBitDragHandlerAcessor targetAcessor);
}
