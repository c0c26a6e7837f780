/*
 * Supplies a list of configuration entries when asked.
 */
using System.Collections.Generic;

internal interface IItemProvider
{
    List<ConfigEntry> GetItems();
}
