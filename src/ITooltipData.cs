/*
 * Exposes tooltip values as a string-keyed dictionary with no setter.
 */
using System.Collections.Generic;

/// <summary>
/// Gui.ITooltipData
/// </summary>
public interface ITooltipData
{
    Dictionary<string, object> TooltipProperties { get; }
}
