using System.Collections.Generic;
using CnControls;
using UnityEngine;

/// <summary>
/// The player's bug (type 0): runs where the joystick points and jumps. On death it records the
/// cause for the death screen and remembers its killer as BugRevenger until it is killed back.
/// </summary>
public class MainCharacterController : Character
{
	public static MainCharacterController Instance;

	// Bot areas whose bots this device moves in an online room (see PlayerManager.UpdateBotRef).
	public List<int> botRefArea = new List<int>();

	// 0-based place of the player's score among all bugs.
	public int MainRank;

	public bool IsActiveEffect;

	public bool _isDieByStomped;
	public bool _isDieByBoom;
	public bool _isDieByWall;

	public Character BugRevenger;

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}

	public void Init(int bugType, int bugUserId)
	{
		BugType = bugType;
		ReInitMain(bugUserId);
	}

	/// <summary>
	/// Joins a new match with the selected skin, at a random place.
	/// </summary>
	public void ReInitMain(int bugUserId)
	{
		BugUserID = bugUserId;
		BugRevenger = null;
		BugModelSkin();
		InitCharacter(BugType, PlayerController.Instance.expMain);
		RandomPlace();
		ParticalManager.Instance.SetBugParticle(this);
	}

	private void BugModelSkin()
	{
		BugSkinModel skin = StartGameManager.Instance._saveGame.SkinSelected;
		SetSkin(skin.bugRare, skin.skinId);
	}

	/// <summary>
	/// One frame: jump, run (the last direction while in the air), the rules, the trail, the rank.
	/// </summary>
	public void UpdateMainRun(Vector3 moveInput)
	{
		if (YouDie)
		{
			return;
		}
		UpdateJump();
		if (moveInput.sqrMagnitude > 0.01f || _isJumping)
		{
			MoveBug(moveInput);
		}
		UpdateBug();
		GameObject particle = GetParticle();
		if (particle != null)
		{
			particle.transform.position = transform.position;
		}
		MainRank = 0;
		foreach (BugPositonModel item in PlayerController.Instance.listPosition)
		{
			if (item.character != this && item.character.bugScore > bugScore)
			{
				MainRank++;
			}
		}
	}

	public void CheckJumpTouch()
	{
		if (CnInputManager.GetButtonDown("Jump"))
		{
			Jump();
		}
	}

	public void Jump()
	{
		if (!PlayerController.Instance._isBlockJump && StartJump())
		{
			MusicGameController.Instance.PlaySoundOneShort("sfx_jump", 1);
		}
	}

	protected override void Kill(Character victim, bool stomped)
	{
		base.Kill(victim, stomped);
		UIManager.Instance.ShowWowText(victim.BugName, stomped ? 0 : 1);
		MusicGameController.Instance.PlaySoundOneShort(stomped ? "sfx_stomping_kill" : "sfx_killing_popup", 1);
		if (victim == BugRevenger)
		{
			BugRevenger = null;
		}
	}

	protected override void Die(Character killer, bool stomped, bool byWall)
	{
		_isDieByStomped = killer != null && stomped;
		_isDieByBoom = killer == null && !byWall;
		_isDieByWall = killer == null && byWall;
		if (killer != null)
		{
			BugRevenger = killer;
			NameBugManager.Instance.ActiveRevenger(killer);
		}
		base.Die(killer, stomped, byWall);
		MusicGameController.Instance.PlaySoundOneShort("sfx_jump_die", 1);
		StartGameManager.Instance.BlockDieActive();
	}

	/// <summary>
	/// Back to life after the revive countdown.
	/// </summary>
	public void OnLive()
	{
		RandomPlace();
		Live(PlayerController.Instance.expMain);
		StartGameManager.Instance.BlockDieEnd();
	}

	private GameObject GetParticle()
	{
		List<GameObject> listParticle = ParticalManager.Instance._listParticle;
		return BugParticalId >= 0 && BugParticalId < listParticle.Count ? listParticle[BugParticalId] : null;
	}

	// The trail, when StartGameManager allows effects.
	public void ActiveEffect()
	{
		GameObject particle = GetParticle();
		if (particle == null)
		{
			return;
		}
		particle.SetActive(IsActiveEffect);
		if (IsActiveEffect)
		{
			particle.transform.position = transform.position;
			particle.GetComponent<ParticleSystem>().Play(true);
		}
	}

	public void DisActiveEffect()
	{
		GameObject particle = GetParticle();
		if (particle != null)
		{
			particle.SetActive(false);
		}
	}

	/// <summary>
	/// Gives each bot a flag: its room entry's when the room lists bots, else a random one.
	/// </summary>
	public void RandomFlagForBot()
	{
		List<Vector4> botInfo = NameBugManager.Instance.GetBotNameInfo();
		foreach (PlayerCharacter player in PlayerManager.Instance._listPlayer)
		{
			if (player.BugType == 100)
			{
				continue;
			}
			if (player.BugUserID >= 0 && player.BugUserID < botInfo.Count)
			{
				player.BugFlagId = (int)botInfo[player.BugUserID].z;
			}
			else
			{
				player.BugFlagId = Random.Range(0, ScoreManager.Instance._listSprite.Length);
			}
		}
	}
}
