using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One store product. num is the 1-based row number, so num - 1 is the index UIShopCoin.ButtonBuy
/// takes. type "0" gold pack, "1" sun pack, "2" remove ads; typeProduct "0" consumable, "1"
/// non-consumable. price is in dollars and value the coins a pack gives.
/// </summary>
[System.Serializable()]
public class IAP
{
	public string num;
	public string name;
	public string type;
	public string typeProduct;
	public string storeID;
	public string appleID;
	public string googleID;
	public string price;
	public string value;

	public IAP()
	{

	}

	public IAP(string num, string name, string type, string typeProduct, string storeID, string appleID, string googleID, string price, string value)
	{
		this.num = num;
		this.name = name;
		this.type = type;
		this.typeProduct = typeProduct;
		this.storeID = storeID;
		this.appleID = appleID;
		this.googleID = googleID;
		this.price = price;
		this.value = value;
	}
}

/// <summary>
/// Order is load-bearing: rows 0 to 3 are the gold packs and 4 to 7 the sun packs (remote config
/// keys IAP_GOLD_PACK_1..4 and IAP_SUN_PACK_1..4), and row 8 is remove ads (UISetting buys index 8).
/// Within each kind the packs grow, since UINoCoins offers the first one that covers the need.
/// </summary>
public class IAPItemList : ScriptableObject
{
	public List<IAP> itemList;

	public IAPItemList()
	{
		itemList = new List<IAP>();

		itemList.Add(new IAP("1", "Handful of Coins", "0", "0", "gold_pack_1", "gold_pack_1", "gold_pack_1", "0.99", "500"));
		itemList.Add(new IAP("2", "Bag of Coins", "0", "0", "gold_pack_2", "gold_pack_2", "gold_pack_2", "1.99", "1200"));
		itemList.Add(new IAP("3", "Chest of Coins", "0", "0", "gold_pack_3", "gold_pack_3", "gold_pack_3", "4.99", "3500"));
		itemList.Add(new IAP("4", "Vault of Coins", "0", "0", "gold_pack_4", "gold_pack_4", "gold_pack_4", "9.99", "8000"));
		itemList.Add(new IAP("5", "Handful of Suns", "1", "0", "sun_pack_1", "sun_pack_1", "sun_pack_1", "0.99", "50"));
		itemList.Add(new IAP("6", "Bag of Suns", "1", "0", "sun_pack_2", "sun_pack_2", "sun_pack_2", "1.99", "120"));
		itemList.Add(new IAP("7", "Chest of Suns", "1", "0", "sun_pack_3", "sun_pack_3", "sun_pack_3", "4.99", "350"));
		itemList.Add(new IAP("8", "Vault of Suns", "1", "0", "sun_pack_4", "sun_pack_4", "sun_pack_4", "9.99", "800"));
		itemList.Add(new IAP("9", "Remove Ads", "2", "1", "no_ads", "no_ads", "no_ads", "2.99", "0"));
	}
}
