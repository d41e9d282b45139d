using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// A bug of PlayerManager's list: a bot (types 1 to 6, moved here by its BugAIModel, distances in
/// cells of SearchFoodManager's grid) or a remote player (type 100, moved by the room). A bot flees
/// larger bugs, hunts smaller ones once it has eaten numberFoodBug foods, else goes for the nearest
/// food, and comes back 3 s after dying.
/// </summary>
public class PlayerCharacter : Character
{
	public Coroutine coroOnlive;
	public bool _isRemoved;
	public BugAIModel bugAIModel;

	// Room state for bugs moved by another device (UpdatePlayer), written by the online code.
	public Vector2 netPosition;
	public float netExp;
	public bool netJump;
	public bool netDie;

	private bool followNet;
	private float timeThink;
	private Vector2 targetDirection;
	private Vector2 wanderTarget;

	public void InitBot(int bugType, int bugUserId)
	{
		BugUserID = bugUserId;
		SetAI(PlayerManager.Instance.GetBugAIItemList().itemList[bugType - 1]);
		InitBotCharacter(bugType);
	}

	public void InitPlayer(int bugType, int bugUserId, string userName, int bugSkinType, int bugSkinId, int flagId)
	{
		BugUserID = bugUserId;
		BugName = userName;
		BugFlagId = flagId;
		_isRemoved = false;
		SetSkin(bugSkinType, bugSkinId);
		InitCharacter(bugType, 0f);
		netPosition = transform.localPosition;
		netExp = BugExp;
	}

	protected void SetAI(BugAI bugAI)
	{
		bugAIModel = new BugAIModel();
		bugAIModel.SearchArea = float.Parse(bugAI.SearchArea, CultureInfo.InvariantCulture);
		bugAIModel.NomalFoodArea = DesignHelper.ExcelToInt(bugAI.NomalFoodArea);
		bugAIModel.BugArea = float.Parse(bugAI.BugArea, CultureInfo.InvariantCulture);
		bugAIModel.numberFoodBug = float.Parse(bugAI.numberFoodBug, CultureInfo.InvariantCulture);
		bugAIModel.Accuracy = float.Parse(bugAI.Accuracy, CultureInfo.InvariantCulture);
		bugAIModel.DodgePersent = DesignHelper.ExcelToInt(bugAI.DodgePersent);
		bugAIModel.DodgeArea = float.Parse(bugAI.DodgeArea, CultureInfo.InvariantCulture);
		bugAIModel.AvoidArea = float.Parse(bugAI.AvoidArea, CultureInfo.InvariantCulture);
		bugAIModel.FoodMultiply = float.Parse(bugAI.FoodMultiply, CultureInfo.InvariantCulture);
		bugAIModel.ExpDefault = float.Parse(bugAI.ExpDefault, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Skin and flag from the room's bot list in a real online match, random otherwise.
	/// </summary>
	protected void InitBotCharacter(int bugType)
	{
		_isRemoved = false;
		expMultiply = bugAIModel.FoodMultiply;
		List<Vector4> botInfo = PlayerController.Instance.isOnlineModeActive && !PlayerController.Instance._isFakeOnline ? NameBugManager.Instance.GetBotNameInfo() : new List<Vector4>();
		if (BugUserID >= 0 && BugUserID < botInfo.Count)
		{
			SetSkin((int)botInfo[BugUserID].x, (int)botInfo[BugUserID].y);
		}
		else
		{
			SkinManager skins = SkinManager.Instance;
			int skinType = Random.Range(0, 5);
			int count = new int[] { skins.GetBug_CommonItemList().itemList.Count, skins.GetBug_UncommonItemList().itemList.Count, skins.GetBug_RareItemList().itemList.Count, skins.GetBug_EpicItemList().itemList.Count, skins.GetBug_LegendaryItemList().itemList.Count }[skinType];
			SetSkin(skinType, Random.Range(1, count));
		}
		InitCharacter(bugType, bugAIModel.ExpDefault);
		wanderTarget = transform.localPosition;
		netPosition = transform.localPosition;
		netExp = BugExp;
	}

	/// <summary>
	/// Follows the room: place, exp, in the air or not, dead or alive.
	/// </summary>
	public void UpdatePlayer()
	{
		if (_isRemoved)
		{
			return;
		}
		followNet = true;
		if (netDie != YouDie)
		{
			if (netDie)
			{
				Die(null, false, false);
				return;
			}
			Live(netExp);
		}
		if (YouDie)
		{
			return;
		}
		Vector2 position = Vector2.Lerp(transform.localPosition, netPosition, Mathf.Clamp01(10f * Time.deltaTime));
		transform.SetLocalPositionX(position.x);
		transform.SetLocalPositionY(position.y);
		_isJumping = netJump;
		if (netExp != BugExp)
		{
			Uplevel(netExp - BugExp);
		}
		NameBugManager.Instance.UpdateBugName(this);
	}

	/// <summary>
	/// One frame of a bot moved on this device: think every 0.3 s, move, then the shared rules.
	/// </summary>
	public void UpdateRefBOT()
	{
		followNet = false;
		if (YouDie)
		{
			return;
		}
		UpdateJump();
		timeThink -= Time.deltaTime;
		if (timeThink <= 0f)
		{
			timeThink = 0.3f;
			Think();
		}
		MoveBug(targetDirection);
		UpdateBug();
	}

	/// <summary>
	/// A bot the player does not see keeps its course without thinking.
	/// </summary>
	public void MoveAction(bool isMainSeeYou)
	{
		if (isMainSeeYou)
		{
			UpdateRefBOT();
		}
		else if (!YouDie)
		{
			MoveBug(targetDirection);
		}
	}

	private void Think()
	{
		float cell = SearchFoodManager.Instance.number;
		Vector2 position = transform.position;
		Character danger = null;
		Character prey = null;
		float dangerDistance = Mathf.Max(bugAIModel.AvoidArea, bugAIModel.DodgeArea) * cell;
		float preyDistance = bugAIModel.BugArea * cell;
		foreach (BugPositonModel item in PlayerController.Instance.listPosition)
		{
			Character other = item.character;
			if (other == this || other.YouDie)
			{
				continue;
			}
			float distance = Distance(other.transform.position) - other.GetR();
			int size = CompareSize(other);
			if (size < 0 && distance < dangerDistance)
			{
				danger = other;
				dangerDistance = distance;
			}
			else if (size > 0 && countFoodEaten >= bugAIModel.numberFoodBug && distance < preyDistance)
			{
				prey = other;
				preyDistance = distance;
			}
		}
		Vector2 target;
		if (danger != null && dangerDistance < bugAIModel.DodgeArea * cell && Random.Range(0, 100) < bugAIModel.DodgePersent)
		{
			StartJump();
		}
		if (danger != null && dangerDistance < bugAIModel.AvoidArea * cell)
		{
			target = position * 2f - (Vector2)danger.transform.position;
		}
		else if (prey != null)
		{
			target = prey.transform.position;
			if (preyDistance < GetR())
			{
				StartJump();
			}
		}
		else
		{
			FoodModel food = FindFood(position, cell);
			if (food != null)
			{
				target = food.foodObj.transform.position;
			}
			else
			{
				if (Vector2.Distance(position, wanderTarget) < GetR() * 2f)
				{
					float range = MapManager.Instance.MapSize * 0.75f;
					wanderTarget = new Vector2(Random.Range(-range, range), Random.Range(-range, range));
				}
				target = wanderTarget;
			}
		}
		Vector2 direction = (target - position).normalized;
		foreach (BoomModel boom in BoomManager.Instance._listBoom)
		{
			Vector2 away = position - (Vector2)boom.boomObj.transform.position;
			if (away.magnitude < GetR() + boom.GetR() + cell * 0.5f)
			{
				direction += away.normalized;
			}
		}
		float limit = MapManager.Instance.MapSize - cell * 0.5f;
		if (Mathf.Abs(transform.localPosition.x) > limit)
		{
			direction.x = -Mathf.Sign(transform.localPosition.x);
		}
		if (Mathf.Abs(transform.localPosition.y) > limit)
		{
			direction.y = -Mathf.Sign(transform.localPosition.y);
		}
		// Accuracy is read as the aim error, in half turns.
		float error = Random.Range(-bugAIModel.Accuracy, bugAIModel.Accuracy) * Mathf.PI;
		targetDirection = new Vector2(direction.x * Mathf.Cos(error) - direction.y * Mathf.Sin(error), direction.x * Mathf.Sin(error) + direction.y * Mathf.Cos(error));
	}

	/// <summary>
	/// Nearest food the bot can see: dropped food within SearchArea cells, map food in the grid
	/// cells within NomalFoodArea.
	/// </summary>
	private FoodModel FindFood(Vector2 position, float cell)
	{
		FoodModel best = null;
		float bestDistance = bugAIModel.SearchArea * cell;
		foreach (FoodModel food in FoodManager.Instance._listFoodAni)
		{
			if (food != null && food.foodState == 0 && food.foodObj.activeSelf && Distance(food.foodObj.transform.position) < bestDistance)
			{
				best = food;
				bestDistance = Distance(food.foodObj.transform.position);
			}
		}
		SearchFoodManager grid = SearchFoodManager.Instance;
		int area = bugAIModel.NomalFoodArea;
		int size = grid.MatrixSearchFood.GetLength(0);
		int row = (int)((position.x + grid.roofPlaceX) / cell);
		int column = (int)((position.y + grid.roofPlaceY) / cell);
		bestDistance = best == null ? area * cell : Mathf.Min(bestDistance, area * cell);
		for (int i = Mathf.Max(0, row - area); i <= Mathf.Min(size - 1, row + area); i++)
		{
			for (int j = Mathf.Max(0, column - area); j <= Mathf.Min(size - 1, column + area); j++)
			{
				foreach (FoodModel food in grid.MatrixSearchFood[i, j].listFood)
				{
					if (Distance(food.foodObj.transform.position) < bestDistance)
					{
						best = food;
						bestDistance = Distance(food.foodObj.transform.position);
					}
				}
			}
		}
		return best;
	}

	/// <summary>
	/// Gives the bot PlayerManager's strongest AI model.
	/// </summary>
	public void UpLevelBOT()
	{
		bugAIModel = PlayerManager.Instance.bugMaxModel;
		expMultiply = bugAIModel.FoodMultiply;
	}

	/// <summary>
	/// Takes the bug out of play for good: hidden, no score, never revived.
	/// </summary>
	public void DisActiveBOT()
	{
		YouDie = true;
		_isRemoved = true;
		BugExp = 0f;
		bugScore = 0f;
		NameBugManager.Instance.BugNameDisAppear(BugNameID);
		gameObject.SetActive(false);
	}

	protected override void Die(Character killer, bool stomped, bool byWall)
	{
		base.Die(killer, stomped, byWall);
		if (!followNet && BugType != 100 && !_isRemoved)
		{
			coroOnlive = PlayerController.Instance.StartCoroutine(ReLive());
		}
	}

	/// <summary>
	/// Runs on PlayerController so it outlives the hidden bot; stops if the bot was destroyed.
	/// </summary>
	private IEnumerator ReLive()
	{
		yield return new WaitForSeconds(3f);
		coroOnlive = null;
		if (this == null || _isRemoved)
		{
			yield break;
		}
		RandomPlace();
		wanderTarget = transform.localPosition;
		Live(bugAIModel.ExpDefault);
	}
}
