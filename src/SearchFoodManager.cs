/*
 * Builds a 40×40 grid of search cells and scatters every food from FoodManager into random cells.
 * Init must run after FoodManager has filled its food list and total, because InitNomalFoodForList
 * reads both.
 */
using System.Collections.Generic;
using Assets.SimpleAndroidNotifications;
using Instant;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LitJson;
using Spine.Unity;
using System;
using Random = UnityEngine.Random;

public class SearchFoodManager : BrineZoObject
{
    public static SearchFoodManager Instance;
    public SearchFoodModel[,] MatrixSearchFood;
    int sizeMatrix = 40;
    public float roofPlaceX = 200;
    public float roofPlaceY = 200;
    public float number = 10;
    public int MaxArea = 32;
    public int MinArea = 8;
    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance);
    }

    public void Init()
    {
        MatrixSearchFood = new SearchFoodModel[sizeMatrix, sizeMatrix];
        InitSearchList();
        InitNomalFoodForList();
    }
    public void InitSearchList()
    {
        for (int i = 0; i < sizeMatrix; i++)
        {
            for (int j = 0; j < sizeMatrix; j++)
            {
                SearchFoodModel tempMatrixModel = new SearchFoodModel();
                // Each cell records its own grid coordinates.
                tempMatrixModel.row = i;
                tempMatrixModel.column = j;
                MatrixSearchFood[i, j] = tempMatrixModel;
            }
        }
    }
    public void InitNomalFoodForList()
    {
        int _totalFood = FoodManager.Instance._totalFood;
        int row = 0;
        int column = 0;
        List<FoodModel> _listFood = FoodManager.Instance._listFood;
        for (int index = 0; index < _totalFood; index++)
        {
            // Integer Random.Range excludes the max, so food lands only in rows and columns 8–31
            // and never in the grid's outer cells. A MaxArea above 40 would index past the grid.
            row = Random.Range(MinArea, MaxArea);
            column = Random.Range(MinArea, MaxArea);
            MatrixSearchFood[row, column].AddSliptListFood(_listFood[index]);
        }
    }
}
