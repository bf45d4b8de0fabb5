/// <summary>
/// Gui.ISelectableControl
/// </summary>
/// <summary>
/// WARNING! Do not apply this interface for a control that is *NOT* derived from DataBindingControl,
/// because it will also implement IListModel!
/// </summary>
public interface ISelectableControl<T> {
	/// <summary>
	/// The positions returned here are the ones SelectRange takes as first and last.
	/// </summary>
	int IndexOf(T item);

	bool MultiSelection { get; set; }

	/// <summary>
	/// modifiers takes KeyboardModifiers values, which can be combined into one short, such as
	/// Control plus Shift giving 3.
	/// </summary>
	void AddSelectionItem(T item, short modifiers);

	/// <summary>
	/// Adds a range of items to the selection.
	/// </summary>
	void SelectRange(int first, int last);

	/// <summary>
	/// Removes the item from the selection
	/// If no item is selected, returns false.
	/// </summary>
	/// <returns><c>true</c>, if item was found in the selection; otherwise, <c>false</c></returns>
	bool RemoveSelectionItem(T item);

	/// <summary>
	/// Clears the data from a control, unselecting the current selected data items.
	/// </summary>
	void ClearSelection();

	bool IsSelected(T item);
}
