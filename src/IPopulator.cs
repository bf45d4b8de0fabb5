/// <summary>
/// Gui.IPopulator
/// </summary>
///<summary>
///Interface for objects that wish to serve as populators for other Bit BaseControls.
///A "populator" is an object that is responsible for representing the data objects of a model, when
///these objects (or a collection of them) need to be represented in the screen.
///Please check out any of our OnScreen controls that already implement this interface. 
///Classes implementing this interface should also provide compatibility for rendering these data objects
///through BitRenderer and BitEditor components. 
///</summary>
public interface IPopulator {

	/// <summary>
	/// Set the specified control's Text value from the specified data.
	/// </summary>
	void Populate(BitControl renderer, object data, int index, bool selected);
}
