using UnityEngine;

/// <summary>
/// Experience design sheet held by PanelButton; no code reads its rows, so it holds none.
/// </summary>
public class ExpItemList : ScriptableObject
{
}
