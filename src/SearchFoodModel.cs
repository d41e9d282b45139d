using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One cell of SearchFoodManager's grid. Cell (row, column) covers x from row * number - roofPlaceX
/// and y from column * number - roofPlaceY, number units wide; it holds the map food lying in it,
/// which bots look through when they search for food.
/// </summary>
public class SearchFoodModel
{
	public int row;
	public int column;
	public List<FoodModel> listFood = new List<FoodModel>();

	/// <summary>
	/// Puts the food at a random point of this cell and moves it here from its previous cell.
	/// </summary>
	public void AddSliptListFood(FoodModel foodModel)
	{
		SearchFoodManager manager = SearchFoodManager.Instance;
		if (foodModel.searchFoodModel != null)
		{
			foodModel.searchFoodModel.listFood.Remove(foodModel);
		}
		foodModel.foodObj.transform.SetLocalPositionX(row * manager.number - manager.roofPlaceX + Random.Range(0f, manager.number));
		foodModel.foodObj.transform.SetLocalPositionY(column * manager.number - manager.roofPlaceY + Random.Range(0f, manager.number));
		foodModel.searchFoodModel = this;
		listFood.Add(foodModel);
	}
}
