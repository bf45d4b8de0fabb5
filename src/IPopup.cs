using Bitverse.Unity.Gui;
using UnityEngine;

/// <summary>
/// Gui.IPopup
/// IPopup
/// </summary>
/// <summary>
/// Provides an interface for creating an object that can be "popped-up" above any other control.
/// </summary>
public interface IPopup {
	/// <summary>
	/// When true, the popup is expected to stay inside the screen bounds.
	/// </summary>
	bool AlwaysInsideScreen { get; set; }

	/// <summary>
	/// Shows the form at the location specified by the upper left corner.
	/// </summary>
	void Show(Point position, GUISkin skin);

	/// <summary>
	/// Shows the form at the location specified by the upper left corner.
	/// </summary>
	void Show(Vector2 position, GUISkin skin);

	/// <summary>
	/// Shows the form at the location specified by the upper left corner.
	/// </summary>
	void Show(Point position);

	/// <summary>
	/// Shows the form at the location specified by the upper left corner.
	/// </summary>
	void Show(Vector2 position);

	/// <summary>
	/// Hide this instance.
	/// </summary>
	void Hide();
}
