/*
 * Maps sound names to AudioClip assets through two parallel lists. ListAudioClip and ListMusicName
 * are filled in the same order, so index i in one matches index i in the other.
 * ListNameReturnIndex turns a name into that shared index. Init must run before the lists are
 * used. A new clip needs a field, an entry in InitAudioList and an entry at the same position in
 * InitAudioNameList, or every later name resolves to the wrong clip.
 */
using System.Collections.Generic;
using UnityEngine;

public class MusicClipDefines : BrineZoObject
{
	public static MusicClipDefines Instance;

	public AudioClip bgm_mainmenu;

	public AudioClip sfx_breed_button;

	public AudioClip sfx_breed_ok;

	public AudioClip sfx_breed_start;

	public AudioClip sfx_breeding;

	public AudioClip sfx_button_tap;

	public AudioClip sfx_chest_unlock;

	public AudioClip sfx_jump;

	public AudioClip sfx_jump_die;

	public AudioClip sfx_level_up;

	public AudioClip sfx_menu_slide_in;

	public AudioClip sfx_menu_slide_out;

	public AudioClip sfx_stomping_fail;

	public AudioClip sfx_stomping_kill;

	public AudioClip sfx_unboxed;

	public AudioClip sfx_cross_chest_1;

	public AudioClip sfx_cross_chest_2;

	public AudioClip sfx_cross_chest_3;

	public AudioClip sfx_cross_chest_4;

	public AudioClip sfx_timeout;

	public AudioClip sfx_food;

	public AudioClip sfx_food_big;

	public AudioClip sfx_bouncing;

	public AudioClip sfx_revive_counting;

	public AudioClip sfx_purchase_done;

	public AudioClip sfx_use_suns;

	public AudioClip sfx_killing_popup;

	/// <summary>
	/// Parallel to ListAudioClip: same count (27 entries) and same order.
	/// </summary>
	public List<string> ListMusicName;

	public List<AudioClip> ListAudioClip;

	protected override void Awake()
	{
		base.Awake();
		// The arguments differ from the other singletons in these files. Their meaning is defined
		// in the base class.
		base.CreateSingleton<MusicClipDefines>(ref MusicClipDefines.Instance, true, true);
	}

	public void Init()
	{
		this.InitAudioList();
		this.InitAudioNameList();
	}

	public void InitAudioList()
	{
		this.ListAudioClip = new List<AudioClip>();
		// Order matters here: it must match InitAudioNameList entry for entry.
		this.ListAudioClip.Add(this.bgm_mainmenu);
		this.ListAudioClip.Add(this.sfx_breed_button);
		this.ListAudioClip.Add(this.sfx_breed_ok);
		this.ListAudioClip.Add(this.sfx_breed_start);
		this.ListAudioClip.Add(this.sfx_breeding);
		this.ListAudioClip.Add(this.sfx_button_tap);
		this.ListAudioClip.Add(this.sfx_chest_unlock);
		this.ListAudioClip.Add(this.sfx_jump);
		this.ListAudioClip.Add(this.sfx_jump_die);
		this.ListAudioClip.Add(this.sfx_level_up);
		this.ListAudioClip.Add(this.sfx_menu_slide_in);
		this.ListAudioClip.Add(this.sfx_menu_slide_out);
		this.ListAudioClip.Add(this.sfx_stomping_fail);
		this.ListAudioClip.Add(this.sfx_stomping_kill);
		this.ListAudioClip.Add(this.sfx_unboxed);
		this.ListAudioClip.Add(this.sfx_cross_chest_1);
		this.ListAudioClip.Add(this.sfx_cross_chest_2);
		this.ListAudioClip.Add(this.sfx_cross_chest_3);
		this.ListAudioClip.Add(this.sfx_cross_chest_4);
		this.ListAudioClip.Add(this.sfx_timeout);
		this.ListAudioClip.Add(this.sfx_food);
		this.ListAudioClip.Add(this.sfx_food_big);
		this.ListAudioClip.Add(this.sfx_bouncing);
		this.ListAudioClip.Add(this.sfx_revive_counting);
		this.ListAudioClip.Add(this.sfx_purchase_done);
		this.ListAudioClip.Add(this.sfx_use_suns);
		this.ListAudioClip.Add(this.sfx_killing_popup);
	}

	public void InitAudioNameList()
	{
		this.ListMusicName = new List<string>();
		// Each name is spelled exactly as its clip field, and the position matches the clip added
		// at the same step in InitAudioList.
		this.ListMusicName.Add("bgm_mainmenu");
		this.ListMusicName.Add("sfx_breed_button");
		this.ListMusicName.Add("sfx_breed_ok");
		this.ListMusicName.Add("sfx_breed_start");
		this.ListMusicName.Add("sfx_breeding");
		this.ListMusicName.Add("sfx_button_tap");
		this.ListMusicName.Add("sfx_chest_unlock");
		this.ListMusicName.Add("sfx_jump");
		this.ListMusicName.Add("sfx_jump_die");
		this.ListMusicName.Add("sfx_level_up");
		this.ListMusicName.Add("sfx_menu_slide_in");
		this.ListMusicName.Add("sfx_menu_slide_out");
		this.ListMusicName.Add("sfx_stomping_fail");
		this.ListMusicName.Add("sfx_stomping_kill");
		this.ListMusicName.Add("sfx_unboxed");
		this.ListMusicName.Add("sfx_cross_chest_1");
		this.ListMusicName.Add("sfx_cross_chest_2");
		this.ListMusicName.Add("sfx_cross_chest_3");
		this.ListMusicName.Add("sfx_cross_chest_4");
		this.ListMusicName.Add("sfx_timeout");
		this.ListMusicName.Add("sfx_food");
		this.ListMusicName.Add("sfx_food_big");
		this.ListMusicName.Add("sfx_bouncing");
		this.ListMusicName.Add("sfx_revive_counting");
		this.ListMusicName.Add("sfx_purchase_done");
		this.ListMusicName.Add("sfx_use_suns");
		this.ListMusicName.Add("sfx_killing_popup");
	}

	/// <summary>
	/// Linear search that returns the first matching index, or -1 when the name is absent or the
	/// list has not been built.
	/// </summary>
	public int ListNameReturnIndex(string name)
	{
		for (int i = 0; i < this.ListMusicName.Count; i++)
		{
			if (this.ListMusicName[i] == name)
			{
				return i;
			}
		}
		return -1;
	}
}
