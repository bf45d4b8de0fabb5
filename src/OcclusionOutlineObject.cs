using UnityEngine;

/// <summary>
/// Marks an object whose outline is drawn where other objects hide it, while enabled.
/// </summary>
public class OcclusionOutlineObject : MonoBehaviour
{
}
