/*
 * Contract for the drag source. StartDrag takes a transferable and the dragged control, and
 * StopDrag receives the target accessor. DragProxy is the only settable member.
 */
using UnityEngine;

/// <summary>
/// Gui.IBitDragHandler
/// </summary>
public interface IBitDragHandler {
	BitDragManager DragManager { get; }
	
	IBitDragProxy DragProxy { get; set; }

	IBitDragTransferable Transferable { get;  }
	
	BitContainer ContainerControl { get;  }
	
	void StartDrag(IBitDragTransferable transferable, BitControl draggedControl);
	
	void StopDrag(IBitDragHandlerAcessor targetAcessor);
	
	IBitDragHandlerAcessor Accessor { get;  }
}
