/// <summary>
/// Gui.ISlotListModel
/// </summary>
/// <summary>
/// This interface defines a generic model for a list of items identified by keys.
/// </summary>
public interface ISlotListModel : IListModel {
	void Add(int slot, object item);

	object GetDataAtIndex(int index);

	object GetDataAtSlot(int slot);

	int GetSlotOf(object item);

	/// <summary>
	/// Slots are keys and can differ from list indices; GetSlotOfIndex converts an index to its
	/// slot.
	/// </summary>
	int GetSlotOfIndex(int index);

	void SetSlotOf(object item, int slot);

	void RemoveAtSlot(int slot);

	int GetLastSlot();

	bool ContainsSlot(int slot);

	int GetNextEmptySlot();
}
