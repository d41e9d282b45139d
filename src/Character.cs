using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// A bug in the match: the player's (MainCharacterController), a bot or a remote player
/// (PlayerCharacter). Its exp is its score and picks its row of the level-up table (scale, food
/// dropped on death, speed, camera). On the ground it eats food and smaller bugs and pops on spikes;
/// landing from a jump stomps smaller bugs and pushes spikes away; leaving the fence kills it.
/// </summary>
public class Character : BrineZoObject
{
	public int BugID;
	public int BugUserID = -1;
	public string BugName = string.Empty;
	public int BugType;
	public int BugFlagId = -1;
	public int BugNameID;
	public int BugParticalId = -1;
	public int BugSkinType;
	public int BugSkinId;
	public int TopNumber = -1;
	public bool _isActiIconDone = true;
	public float BugExp;
	public float bugScore;
	public int dieFood;
	public bool YouDie;
	public bool _isJumping;
	public List<int> ListFoodId = new List<int>();
	public BugPositonModel bugPositonModel;

	protected int bugLevel;
	protected float bugScale = 1f;
	protected float expMultiply = 1f;
	protected int countFoodEaten;
	protected Vector2 moveDirection = Vector2.up;
	private float timeJump;
	private float jumpBaseZ;

	private static float[] levelExp, levelScale, levelDieFood, levelDieFoodSize, levelRunSpeed, levelCamera;

	/// <summary>
	/// Parses PlayerManager's level-up table once.
	/// </summary>
	private static void LoadLevelTable()
	{
		if (levelExp != null)
		{
			return;
		}
		List<BugLevelUp> rows = PlayerManager.Instance.bugLevelUpItemList.itemList;
		levelExp = new float[rows.Count];
		levelScale = new float[rows.Count];
		levelDieFood = new float[rows.Count];
		levelDieFoodSize = new float[rows.Count];
		levelRunSpeed = new float[rows.Count];
		levelCamera = new float[rows.Count];
		for (int i = 0; i < rows.Count; i++)
		{
			levelExp[i] = float.Parse(rows[i].Exp, CultureInfo.InvariantCulture);
			levelScale[i] = float.Parse(rows[i].Scale, CultureInfo.InvariantCulture);
			levelDieFood[i] = float.Parse(rows[i].DieFood, CultureInfo.InvariantCulture);
			levelDieFoodSize[i] = float.Parse(rows[i].DieFoodSize, CultureInfo.InvariantCulture);
			levelRunSpeed[i] = float.Parse(rows[i].RunSpeed, CultureInfo.InvariantCulture);
			levelCamera[i] = float.Parse(rows[i].Camera, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// Registers the bug for this match: its id and position entry, its name label, then brings it
	/// to life with exp.
	/// </summary>
	protected void InitCharacter(int bugType, float exp)
	{
		LoadLevelTable();
		BugType = bugType;
		BugID = PlayerController.Instance.getBugID();
		bugPositonModel = new BugPositonModel(BugID, this);
		PlayerController.Instance.listPosition.Add(bugPositonModel);
		TopNumber = -1;
		_isActiIconDone = true;
		NameBugManager.Instance.SetBugName(this);
		Live(exp);
	}

	protected void Live(float exp)
	{
		YouDie = false;
		_isJumping = false;
		countFoodEaten = 0;
		ListFoodId = new List<int>();
		BugExp = 0f;
		bugLevel = 0;
		Uplevel(exp);
		gameObject.SetActive(true);
		NameBugManager.Instance.BugNameAppear(BugNameID);
		NameBugManager.Instance.HideIcon(this);
		NameBugManager.Instance.UpdateBugName(this);
	}

	/// <summary>
	/// The skin drawn: a type (0 common to 4 legendary) and an id of SkinManager's lists.
	/// </summary>
	protected void SetSkin(int skinType, int skinId)
	{
		BugSkinType = skinType;
		BugSkinId = skinId;
		C_SpriteRenderer.sprite = SkinManager.Instance.getBugSprite(skinId, skinType);
	}

	/// <summary>
	/// Adds exp (negative takes it away, never below 0); the score follows it and the level row
	/// sets scale and dropped food.
	/// </summary>
	public void Uplevel(float exp)
	{
		BugExp = Mathf.Max(0f, BugExp + exp);
		bugScore = BugExp;
		int level = 0;
		while (level < levelExp.Length - 1 && BugExp >= levelExp[level + 1])
		{
			level++;
		}
		int next = Mathf.Min(level + 1, levelExp.Length - 1);
		float part = next == level ? 0f : (BugExp - levelExp[level]) / (levelExp[next] - levelExp[level]);
		bugScale = Mathf.Lerp(levelScale[level], levelScale[next], part) * PlayerController.Instance.bugDefaultModel.Scale;
		dieFood = Mathf.Min((int)levelDieFood[level], PlayerController.Instance.bugDefaultModel.DieFood);
		bugLevel = level;
		transform.localScale = Vector3.one * bugScale;
	}

	public float GetScale()
	{
		return bugScale;
	}

	public float GetR()
	{
		return bugScale;
	}

	public float GetScaleDieFood()
	{
		return levelDieFoodSize[bugLevel];
	}

	/// <summary>
	/// How much farther the camera sees for this bug than for a level 0 bug.
	/// </summary>
	public float GetCameraAdd()
	{
		return levelCamera[bugLevel] - levelCamera[0];
	}

	protected float GetSpeed()
	{
		BugDefaultModel design = PlayerController.Instance.bugDefaultModel;
		float speed = design.Speed * levelRunSpeed[bugLevel] / levelRunSpeed[0];
		return _isJumping ? speed * design.JumpSpeedMultiply : speed;
	}

	/// <summary>
	/// 1 when this bug is at least 10% larger than other, -1 when other is, 0 otherwise.
	/// </summary>
	protected int CompareSize(Character other)
	{
		if (bugScale > other.GetScale() * 1.1f)
		{
			return 1;
		}
		return other.GetScale() > bugScale * 1.1f ? -1 : 0;
	}

	protected float Distance(Vector3 position)
	{
		return Vector2.Distance(transform.position, position);
	}

	/// <summary>
	/// Moves one frame along direction (the last direction when it is zero) and faces it.
	/// </summary>
	protected void MoveBug(Vector2 direction)
	{
		if (direction.sqrMagnitude > 0.0001f)
		{
			moveDirection = direction.normalized;
			transform.SetEulerZ(Mathf.Atan2(moveDirection.y, moveDirection.x) * Mathf.Rad2Deg - 90f);
		}
		Vector2 step = moveDirection * GetSpeed() * Time.deltaTime;
		transform.SetLocalPositionX(transform.localPosition.x + step.x);
		transform.SetLocalPositionY(transform.localPosition.y + step.y);
	}

	protected bool StartJump()
	{
		if (_isJumping || YouDie)
		{
			return false;
		}
		FoodManager.Instance.FoodJumpAction(this);
		_isJumping = true;
		timeJump = 0f;
		jumpBaseZ = transform.localPosition.z;
		return true;
	}

	/// <summary>
	/// Rises JumpHight towards the camera (local z) for TimeJumpUp, comes down in TimeJumpDown and
	/// lands.
	/// </summary>
	protected void UpdateJump()
	{
		if (!_isJumping)
		{
			return;
		}
		BugDefaultModel design = PlayerController.Instance.bugDefaultModel;
		timeJump += Time.deltaTime;
		float height = timeJump < design.TimeJumpUp ? timeJump / design.TimeJumpUp : 1f - (timeJump - design.TimeJumpUp) / design.TimeJumpDown;
		transform.SetLocalPositionZ(jumpBaseZ - design.JumpHight * Mathf.Clamp01(height));
		if (timeJump >= design.TimeJumpUp + design.TimeJumpDown)
		{
			_isJumping = false;
			transform.SetLocalPositionZ(jumpBaseZ);
			Land();
		}
	}

	private void Land()
	{
		foreach (BugPositonModel item in PlayerController.Instance.listPosition)
		{
			Character other = item.character;
			if (other == this || other.YouDie || other._isJumping || other.BugType == 100 || Distance(other.transform.position) > GetR() + other.GetR())
			{
				continue;
			}
			if (CompareSize(other) > 0)
			{
				Kill(other, true);
			}
			else if (BugType == 0)
			{
				MusicGameController.Instance.PlaySoundOneShort("sfx_stomping_fail", 1);
			}
		}
		BoomModel boom = TouchBoom(0f);
		if (boom != null)
		{
			Vector2 away = boom.boomObj.transform.position - transform.position;
			BoomManager.Instance.StartCoroutine(BoomManager.Instance.RotationPush2(away.normalized, boom.boomID));
			if (BugType == 0)
			{
				MusicGameController.Instance.PlaySoundOneShort("sfx_bouncing", 1);
			}
		}
	}

	/// <summary>
	/// The first spike closer than margin to the bug's edge, or null.
	/// </summary>
	private BoomModel TouchBoom(float margin)
	{
		foreach (BoomModel boom in BoomManager.Instance._listBoom)
		{
			if (Distance(boom.boomObj.transform.position) < GetR() + boom.GetR() + margin)
			{
				return boom;
			}
		}
		return null;
	}

	/// <summary>
	/// A random place within three quarters of the fence, clear of spikes (up to ten tries).
	/// </summary>
	public void RandomPlace()
	{
		float range = MapManager.Instance.MapSize * 0.75f;
		for (int i = 0; i < 10; i++)
		{
			transform.SetLocalPositionX(Random.Range(-range, range));
			transform.SetLocalPositionY(Random.Range(-range, range));
			if (TouchBoom(GetR()) == null)
			{
				return;
			}
		}
	}

	/// <summary>
	/// One frame of the rules after moving: fence, spikes, food, chomping, then the name label.
	/// </summary>
	protected void UpdateBug()
	{
		float mapSize = MapManager.Instance.MapSize;
		if (Mathf.Abs(transform.localPosition.x) > mapSize || Mathf.Abs(transform.localPosition.y) > mapSize)
		{
			Die(null, false, true);
			return;
		}
		if (!_isJumping)
		{
			if (TouchBoom(0f) != null)
			{
				Die(null, false, false);
				return;
			}
			EatFood();
			CheckChomp();
		}
		NameBugManager.Instance.UpdateBugName(this);
	}

	private void EatFood()
	{
		List<FoodModel> listFood = FoodManager.Instance._listFood;
		for (int i = 0; i < listFood.Count; i++)
		{
			FoodModel food = listFood[i];
			if (food == null || food.foodState != 0 || !food.foodObj.activeSelf || Distance(food.foodObj.transform.position) > GetR())
			{
				continue;
			}
			int level = bugLevel;
			Uplevel(food.foodExp * expMultiply);
			countFoodEaten++;
			if (BugType == 0)
			{
				MusicGameController.Instance.PlaySoundOneShort(bugLevel > level ? "sfx_level_up" : food.foodType == 0 ? "sfx_food" : "sfx_food_big", 1);
			}
			food.Eaten();
		}
	}

	/// <summary>
	/// Eats every smaller bug on the ground whose centre is inside this bug. Remote players are
	/// only eaten on their own device; the player's bug dies here when a larger remote one covers it.
	/// </summary>
	private void CheckChomp()
	{
		foreach (BugPositonModel item in PlayerController.Instance.listPosition)
		{
			Character other = item.character;
			if (other == this || other.YouDie || other._isJumping)
			{
				continue;
			}
			float distance = Distance(other.transform.position);
			if (other.BugType != 100 && CompareSize(other) > 0 && distance < GetR())
			{
				Kill(other, false);
			}
			else if (other.BugType == 100 && BugType == 0 && CompareSize(other) < 0 && distance < other.GetR())
			{
				PlayerController.Instance.AddTextKill(other.BugName, BugName);
				Die(other, false, false);
				return;
			}
		}
	}

	protected virtual void Kill(Character victim, bool stomped)
	{
		PlayerController.Instance.AddTextKill(BugName, victim.BugName);
		victim.Die(this, stomped, false);
	}

	/// <summary>
	/// killer is null for a spike or (byWall) the fence. The exp is dropped as food where it died.
	/// </summary>
	protected virtual void Die(Character killer, bool stomped, bool byWall)
	{
		YouDie = true;
		if (_isJumping)
		{
			_isJumping = false;
			transform.SetLocalPositionZ(jumpBaseZ);
		}
		ParticalManager.Instance.ParticleDieActive(transform.localPosition, transform.localScale);
		FoodManager.Instance.FoodDieAction(this);
		NameBugManager.Instance.BugNameDisAppear(BugNameID);
		gameObject.SetActive(false);
	}
}
