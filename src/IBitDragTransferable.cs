/// <summary>
/// Gui.IBitDragTransferable
/// </summary>
public interface IBitDragTransferable
{
	IBitDragHandler SourceDragHandler { get; set; }
	
	/// <summary>
	/// Data has no setter, though its array elements stay writable.
	/// </summary>
	object[] Data { get; }
}
