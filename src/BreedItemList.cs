/*
 * Holds a list of Breed entries in a Unity asset, creatable from the editor's Create menu.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]

// List of breeds
public partial class BreedItemList : ScriptableObject
{
    /// <summary>
    /// Public, so Unity serializes it and it can be edited in the Inspector.
    /// </summary>
    public List<Breed> itemList;
}
