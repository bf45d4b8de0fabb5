/*
 * Two callback types taking bool flags, declared outside any namespace.
 */
using UnityEngine;

public delegate void HighlightingEventHandler(bool state, bool zWrite);
public delegate void OcclusionOutlineEventHandler(bool state);
