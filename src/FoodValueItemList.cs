using UnityEngine;
using System.Collections.Generic;

namespace FoodGame
{
	/// <summary>
	/// Food tuning as text cells, parsed by FoodManager.Init into FoodValueModel.
	/// </summary>
	[System.Serializable()]
	public class FoodValue
	{
		public string Scale;
		public string Speed;
		public string Camera;
		public string FoodSize;

		public FoodValue()
		{

		}

		public FoodValue(string Scale, string Speed, string Camera, string FoodSize)
		{
			this.Scale = Scale;
			this.Speed = Speed;
			this.Camera = Camera;
			this.FoodSize = FoodSize;
		}
	}

	public class FoodValueModel
	{
		public float Scale;
		public float Speed;
		public float Camera;
		public float FoodSize;
	}

	/// <summary>
	/// A single row, read at index 0. All ones: food keeps its drawn size and neutral factors.
	/// </summary>
	public class FoodValueItemList : ScriptableObject
	{
		public List<FoodValue> itemList;

		public FoodValueItemList()
		{
			itemList = new List<FoodValue>();

			itemList.Add(new FoodValue("1", "1", "1", "1"));
		}
	}
}
