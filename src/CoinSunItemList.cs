using UnityEngine;

/// <summary>
/// Sun price sheet held by PanelSpeedUp; the price is worked out from remote config
/// (GetSun_To_Minutes) and no code reads rows here, so it holds none.
/// </summary>
public class CoinSunItemList : ScriptableObject
{
}
