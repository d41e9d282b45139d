using MEC;
using UnityEngine;

/// <summary>
/// A food item. Its id is its index in FoodManager._listFood, read before it is added. foodType 0
/// is map food (moved to another grid cell when eaten), 1 is food dropped by a bug (removed when
/// eaten or 15 s after it lands). foodState 0 can be eaten, 1 is still flying out, 2 is gone.
/// </summary>
public class FoodModel : BrineZoObject
{
	public int foodID;
	public int foodState;
	public int foodType;
	public float foodExp;
	public float foodSize;
	public GameObject foodObj;
	public SearchFoodModel searchFoodModel;

	/// <summary>
	/// A new food is map food worth its design size in exp; callers change type, state and exp for
	/// dropped food.
	/// </summary>
	public void Init(GameObject foodObj)
	{
		this.foodObj = foodObj;
		foodID = FoodManager.Instance.getFoodId();
		foodState = 0;
		foodType = 0;
		foodSize = FoodManager.Instance.foodValueModel.FoodSize;
		foodExp = foodSize;
	}

	public void Eaten()
	{
		if (foodType == 0)
		{
			SearchFoodManager manager = SearchFoodManager.Instance;
			manager.MatrixSearchFood[Random.Range(manager.MinArea, manager.MaxArea), Random.Range(manager.MinArea, manager.MaxArea)].AddSliptListFood(this);
		}
		else
		{
			foodState = 2;
			Destroy(foodObj);
		}
	}

	/// <summary>
	/// Removes uneaten dropped food after delay seconds, shrinking it first when the food destroy
	/// effect is on.
	/// </summary>
	public void DestroyDelayTime(float delay)
	{
		StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(delay, () =>
		{
			if (foodState == 2)
			{
				return;
			}
			foodState = 2;
			if (GameDefineConstant.Instance.foodDestroyEff == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
			{
				Destroy(foodObj);
			}
			else
			{
				Timing.RunCoroutine(GameObjectHelper.Instance.ScaleSizeDownCoro(foodObj, 0f, 0.3f, () => Destroy(foodObj)));
			}
		}));
	}
}
