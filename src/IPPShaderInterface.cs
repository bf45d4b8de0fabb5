/*
 * Contract for a named shader item with a queue order and an enable flag.
 */
using UnityEngine;

/// <summary>
/// IPPShaderInterface
/// </summary>
public interface IPPShaderInterface {
	int QueueOrder { get; set; }

	string Name { get; set; }

	bool Enabled { get; set; }
}
