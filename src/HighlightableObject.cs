using UnityEngine;

/// <summary>
/// Highlights its object in a constant colour while the constant highlight is on.
/// </summary>
public class HighlightableObject : MonoBehaviour
{
	private Color mConstantColor = Color.white;
	private bool mConstantly = false;

	public void ConstantParams(Color color)
	{
		mConstantColor = color;
	}

	public void ConstantOnImmediate()
	{
		mConstantly = true;
	}

	public void ConstantOffImmediate()
	{
		mConstantly = false;
	}
}
