/// <summary>
/// Gui.IListModel
/// </summary>
/// <summary>
/// This interface defines a generic model for a list.
/// </summary>
public interface IListModel {
	/// <summary>
	/// Gets the data object in the position specified by the given index.
	/// If no object exist in that position, null should be returned.
	/// </summary>
	object this[int index] { get; set; }

	/// <summary>
	/// Gets the total number of items on the list.
	/// </summary>
	int Count { get; }

	/// <summary>
	/// Contains and IndexOf compare untyped objects, so each implementation decides what counts as
	/// equal.
	/// </summary>
	bool Contains(object item);

	/// <summary>
	/// Adds a new item into the list.
	/// </summary>
	void Add(object item);

	/// <summary>
	/// Removes the specified item.
	/// </summary>
	void Remove(object item);

	/// <summary>
	/// Removes the item in the given index.
	/// </summary>
	void RemoveAt(int index);

	/// <summary>
	/// Removes all items in the list.
	/// </summary>
	void Clear();

	/// <summary>
	/// The index returned here is the same position used by the indexer and RemoveAt.
	/// </summary>
	int IndexOf(object item);
}
