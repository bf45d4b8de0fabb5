/// <summary>
/// Gui.IFilteredListModel
/// </summary>
public interface IFilteredListModel {
	/// <summary>
	/// Gets or sets the value of a variable
	/// </summary>
	object Filter { get; set; }

	bool IsFilteredValidItem(object item);

	/// <summary>
	/// Reads by index over all items and ignores the current Filter.
	/// </summary>
	object GetDataIgnoringFilter(int index);
}
