/*
 * Spawns and tracks collectible food objects. It scatters random template copies across the map
 * and creates food pieces from a Character, either when it dies (FoodDieAction) or when it jumps
 * (FoodJumpAction). Every piece goes into _listFood. Pieces made from the FoodAni prefab also go
 * into _listFoodAni. FoodDieAction finds pieces by _listFood[foodID], so each foodID must match
 * its model's index in that list. Init must run first, because it creates both lists, caches the
 * tagged templates, parses the tuning values and sets the food total.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using FoodGame;
using MEC;
using UnityEngine;

public class FoodManager : BrineZoObject
{
	public static FoodManager Instance;

	private FoodValueItemList foodValueItemList;

	public FoodValue foodValue;

	public FoodValueModel foodValueModel;

	public GameObject FoodTemp;

	public GameObject FoodAni;

	/// <summary>
	/// Pieces created from the FoodAni prefab for a character. Each one is also in _listFood.
	/// </summary>
	public List<FoodModel> _listFoodAni = new List<FoodModel>();

	public List<FoodModel> _listFood;

	public int _totalFood;

	private float MaxRandomPlace;

	private float MinRandomPlace;

	public GameObject[] listFoodTemp;

	private float placeNumber = 8f;

	protected override void Awake()
	{
		base.Awake();
		base.CreateSingleton<FoodManager>(ref FoodManager.Instance, false, false);
	}

	public void Init()
	{
		this.listFoodTemp = GameObject.FindGameObjectsWithTag("foodTemp");
		this.foodValueItemList = new FoodValueItemList();
		// Only the first entry of the item list is used.
		this.foodValue = this.foodValueItemList.itemList[0];
		this.foodValueModel = new FoodValueModel();
		// Food tuning values are stored as strings and parsed with a dot as the decimal mark.
		this.foodValueModel.Scale = float.Parse(this.foodValue.Scale, CultureInfo.InvariantCulture);
		this.foodValueModel.Speed = float.Parse(this.foodValue.Speed, CultureInfo.InvariantCulture);
		this.foodValueModel.Camera = float.Parse(this.foodValue.Camera, CultureInfo.InvariantCulture);
		this.foodValueModel.FoodSize = float.Parse(this.foodValue.FoodSize, CultureInfo.InvariantCulture);
		this._listFood = new List<FoodModel>();
		this._listFoodAni = new List<FoodModel>();
		// In this mode the limit comes from remote config. Whatever the source, the floor below
		// raises any total under 50 to 50.
		if (QualitySettingManager.Instance.IsDisableOnline())
		{
			this._totalFood = FirebaseRemoteController.Instance.Get_Optimize_LimitFood();
		}
		if (this._totalFood < 50)
		{
			this._totalFood = 50;
		}
	}

	/// <summary>
	/// Creates foodOneBug hidden pieces at the character's origin, parented to it, and records
	/// their IDs in ListFoodId. State 1 and type 1 mark them as pieces that are not yet released.
	/// levelBug is not read.
	/// </summary>
	public void AddFoodForBug(Transform transformBug, ref List<int> ListFoodId, int foodOneBug = 10, int levelBug = 0)
	{
		for (int i = 0; i < foodOneBug; i++)
		{
			GameObject foodAni = UnityEngine.Object.Instantiate<GameObject>(this.FoodAni, transformBug.position, this.FoodAni.transform.rotation);
			foodAni.transform.SetParent(transformBug);
			foodAni.name = "FoodAni " + i;
			foodAni.transform.SetLocalPositionZ(0f);
			foodAni.transform.SetLocalPositionX(0f);
			foodAni.transform.SetLocalPositionY(0f);
			FoodModel foodModel = foodAni.transform.GetComponent<FoodModel>();
			foodModel.Init(foodAni);
			foodModel.foodState = 1;
			foodModel.foodType = 1;
			this._listFoodAni.Add(foodModel);
			this._listFood.Add(foodModel);
			ListFoodId.Add(foodModel.foodID);
			foodModel.foodObj.SetActive(false);
		}
	}

	public void AddFood()
	{
		// _totalFood becomes the end index, so each call adds as many pieces as the old total. For
		// example, with a total of 50 and 20 listed, the total becomes 70 and 50 pieces are added.
		this._totalFood = this._totalFood + this._listFood.Count;
		System.Random randoms = new System.Random();
		for (int index = this._listFood.Count; index < this._totalFood; index++)
		{
			// Next(0, 10) yields 0 to 9, so listFoodTemp must hold at least ten tagged templates.
			int templateIndex = randoms.Next(0, 10);
			this.FoodTemp = this.listFoodTemp[templateIndex];
			GameObject foodGameObject = UnityEngine.Object.Instantiate<GameObject>(this.FoodTemp, Vector3.one * randoms.Next(-1000, 1000), this.FoodTemp.transform.rotation);
			foodGameObject.transform.SetParent(this.C_Transform);
			foodGameObject.name = "FoodNomal " + index;
			foodGameObject.transform.SetLocalPositionZ(0f);
			FoodModel foodModel = foodGameObject.transform.GetComponent<FoodModel>();
			foodModel.Init(foodGameObject);
			this._listFood.Add(foodModel);
		}
	}

	public int getFoodId()
	{
		// The count equals the index the next appended food will get.
		return this._listFood.Count;
	}

	public void FoodDieAction(Character Bugcharacter)
	{
		// Piece count is dieFood plus the whole part of the scale minus 1. For example, dieFood 10
		// and scale 2.6 give 11.
		int dieFoodClone = Bugcharacter.dieFood + ((int)Bugcharacter.GetScale() - 1);
		this.AddFoodForBug(Bugcharacter.transform, ref Bugcharacter.ListFoodId, dieFoodClone, 0);
		// The loop walks every ID in ListFoodId, including pieces added before this call, not just
		// the ones created here.
		using (List<int>.Enumerator enumerator = Bugcharacter.ListFoodId.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int foodid = enumerator.Current;
				FoodModel foodmodel = this._listFood[foodid];
				foodmodel.foodObj.SetActive(true);
				foodmodel.foodExp = Bugcharacter.BugExp / dieFoodClone;
				foodmodel.foodSize = foodmodel.foodSize * Bugcharacter.GetScale();
				this.FoodStartColor(foodmodel.foodObj);
				float multiple = Bugcharacter.GetScale() * 4f;
				float randomX = UnityEngine.Random.Range(-multiple, multiple);
				float randomY = UnityEngine.Random.Range(-multiple, multiple);
				foodmodel.foodObj.transform.SetLocalPositionZ(0f);
				// SetParent keeps the world position, so the piece stays where the character was
				// while moving under this manager.
				foodmodel.foodObj.transform.SetParent(base.transform);
				Vector2 desiredPosition = new Vector2(foodmodel.foodObj.transform.position.x + randomX, foodmodel.foodObj.transform.position.y + randomY);
				foodmodel.foodObj.transform.localScale = Vector3.one * Bugcharacter.GetScaleDieFood();
				foodmodel.foodObj.transform.SetLocalPositionZ(0f);
				// foodState switches to 0 after 0.1 s, independently of the 1 s move, which then
				// schedules destruction 15 s after landing.
				Timing.RunCoroutine(GameObjectHelper.Instance.DelayMethodCoro_Float(0.1f, delegate ()
				{
					foodmodel.foodState = 0;
				}));
				LeanTween.move(foodmodel.foodObj, desiredPosition, 1f).setEaseOutExpo().setOnComplete(delegate ()
				{
					foodmodel.DestroyDelayTime(15f);
				});
			}
		}
	}

	/// <summary>
	/// Creates CountFood pieces at the character's position without parenting them, and registers
	/// them in both food lists.
	/// </summary>
	public List<FoodModel> GetListFoodForJump(Character Bugcharacter, int CountFood)
	{
		List<FoodModel> listClone = new List<FoodModel>();
		for (int i = 0; i < CountFood; i++)
		{
			GameObject foodAni = UnityEngine.Object.Instantiate<GameObject>(this.FoodAni, Bugcharacter.transform.position, this.FoodAni.transform.rotation);
			foodAni.transform.SetLocalPositionZ(0f);
			foodAni.transform.SetLocalPositionX(Bugcharacter.transform.localPosition.x);
			foodAni.transform.SetLocalPositionY(Bugcharacter.transform.localPosition.y);
			FoodModel foodModel = foodAni.transform.GetComponent<FoodModel>();
			foodModel.Init(foodAni);
			foodModel.foodState = 1;
			foodModel.foodType = 1;
			this._listFood.Add(foodModel);
			listClone.Add(foodModel);
			this._listFoodAni.Add(foodModel);
		}
		return listClone;
	}

	public void FoodJumpAction(Character Bugcharacter)
	{
		// Jumping needs at least 40 exp and a living character. Otherwise nothing is spawned or
		// deducted.
		if (Bugcharacter.BugExp < 40f || Bugcharacter.YouDie)
		{
			return;
		}
		float expFood = Bugcharacter.BugExp * 0.2f;
		// For example, BugExp 100 and scale 2.5 give expFood 20 and 8 pieces 45° apart. Each piece
		// gets 2.5 exp and a size factor of 1.5.
		int dieFood = 6 + (int)Bugcharacter.GetScale();
		float sizeMutiple = 1f + Bugcharacter.GetScale() / 5f;
		List<Vector2> vectorList = this.GetVectorCircle(dieFood, Bugcharacter.GetR());
		float time = 0.5f;
		List<FoodModel> ListFoodModel = this.GetListFoodForJump(Bugcharacter, dieFood);
		for (int i = 0; i < dieFood; i++)
		{
			FoodModel foodmodel = ListFoodModel[i];
			foodmodel.foodObj.SetActive(true);
			foodmodel.foodExp = expFood / dieFood;
			foodmodel.foodSize *= sizeMutiple;
			this.FoodStartColor(foodmodel.foodObj);
			foodmodel.foodObj.transform.SetLocalPositionZ(0f);
			// Each piece flies out a random distance of scale+4 to scale+6 along its circle
			// direction, plus a jitter of up to ±scale on each axis.
			float distMoveOut = UnityEngine.Random.Range(Bugcharacter.GetScale() + 4f, Bugcharacter.GetScale() + 6f);
			Vector2 vectorFoodMove = vectorList[i];
			vectorFoodMove.Normalize();
			Vector2 foodPositionTarget = foodmodel.transform.localPosition;
			foodPositionTarget = new Vector2(foodPositionTarget.x + vectorFoodMove.x * distMoveOut + UnityEngine.Random.Range(-1f, 1f) * Bugcharacter.GetScale(), foodPositionTarget.y + vectorFoodMove.y * distMoveOut + UnityEngine.Random.Range(-1f, 1f) * Bugcharacter.GetScale());
			foodmodel.foodObj.transform.localScale = Vector3.one * sizeMutiple;
			LeanTween.moveLocal(foodmodel.foodObj, foodPositionTarget, time).setEaseOutExpo().setOnComplete(delegate ()
			{
				foodmodel.foodState = 0;
				foodmodel.DestroyDelayTime(15f);
			});
		}
		// The exp handed to the pieces is taken back from the character.
		Bugcharacter.Uplevel(expFood * -1f);
	}

	public List<Vector2> GetVectorCircle(int DieFood, float BugR)
	{
		List<Vector2> vectorList = new List<Vector2>();
		// Angles are spread evenly around the full circle and turned to radians with 3.14. For
		// example, 4 pieces with radius 2 give roughly (2,0), (0,2), (-2,0) and (0,-2).
		float eachAngle = 360f / DieFood;
		for (int i = 0; i < DieFood; i++)
		{
			float angle = eachAngle * i * 3.14f / 180f;
			float vectorMoveX = Mathf.Cos(angle) * BugR;
			float vectorMoveY = Mathf.Sin(angle) * BugR;
			vectorList.Add(new Vector2(vectorMoveX, vectorMoveY));
		}
		return vectorList;
	}

	public float GetScaleDieFood(int BugExp, float BugExpDown, int DieFoodJump, float bugScale)
	{
		float result = BugExp - BugExpDown;
		// For example, BugExp 10, BugExpDown 0, DieFoodJump 10 and scale 1 give (65536+70560)/10 =
		// 13609.6, and sqrt(13609.6/7056) ≈ 1.389.
		float BugFleshFood = (65536f + 7056f * result) / (DieFoodJump + ((int)bugScale - 1));
		return Mathf.Sqrt(BugFleshFood / 7056f);
	}

	public void FoodStartColor(GameObject gameObject)
	{
		Animator animator = gameObject.GetComponent<Animator>();
		AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
		// Replaying the current state from a random normalized time keeps pieces from animating in
		// step.
		animator.Play(info.fullPathHash, -1, UnityEngine.Random.Range(0f, 1f));
	}
}
