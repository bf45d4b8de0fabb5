/// <summary>
/// Gui.IBitDragProxy
/// </summary>
public interface IBitDragProxy
{
	/// <summary>
	/// Holds the control being dragged; Visible sets whether the proxy shows.
	/// </summary>
	BitControl DraggedControl { get; set; }
	bool Visible { get; set; }
}
