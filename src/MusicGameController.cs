/*
 * Plays background music and one-shot sound effects. Two looping music sources play at a fixed low
 * volume, and a pool of extra sources, one per clip defined in MusicClipDefines, handles effects.
 * Awake needs MusicClipDefines.Instance to exist already, because it builds that class's lists
 * before sizing the pool. Most play calls return early when the saved mute flag is set.
 * MusicBackGroudPlayInGame does not check it.
 */
using UnityEngine;

public class MusicGameController : BrineZoObject
{
	public static MusicGameController Instance;

	[Header("Max Audio Source Tracks")]
	public int MaxAudioTracks;

	public AudioSource MusicGamePlay;

	private float volumeDefault = 0.1f;

	public AudioSource MusicSource { get; private set; }

	public AudioSource[] AudioSources { get; private set; }

	protected override void Awake()
	{
		base.Awake();
		base.CreateSingleton<MusicGameController>(ref MusicGameController.Instance, true, true);
		MusicClipDefines.Instance.Init();
		MusicGameController.Instance.Init();
	}

	public void Init()
	{
		this.MusicSource = base.gameObject.GetComponent<AudioSource>();
		this.MusicSource.loop = true;
		this.MusicSource.playOnAwake = false;
		this.MusicSource.spatialBlend = 0f;
		this.MusicSource.volume = this.volumeDefault;
		this.MusicGamePlay.loop = true;
		this.MusicGamePlay.playOnAwake = false;
		this.MusicGamePlay.spatialBlend = 0f;
		this.MusicGamePlay.volume = this.volumeDefault;
		this.MaxAudioTracks = MusicClipDefines.Instance.ListAudioClip.Count;
		this.AudioSources = new AudioSource[this.MaxAudioTracks];
		// Each added source is independent, so up to one effect per defined clip can sound at
		// once.
		for (int i = 0; i < this.MaxAudioTracks; i++)
		{
			AudioSource audioSource = base.gameObject.AddComponent<AudioSource>();
			audioSource.loop = false;
			audioSource.playOnAwake = false;
			audioSource.spatialBlend = 0f;
			this.AudioSources[i] = audioSource;
		}
		this.MusicBackGroudPlay();
	}

	public void MusicInGamePlay()
	{
		if (StartGameManager.Instance._saveGame._IsMusicMute)
		{
			return;
		}
		this.MusicGamePlay.Play();
		this.MusicGamePlay.volume = this.volumeDefault;
	}

	public void MusicInGameStop()
	{
		this.MusicGamePlay.Stop();
	}

	public void MusicBackGroudPlay()
	{
		if (StartGameManager.Instance._saveGame._IsMusicMute)
		{
			return;
		}
		this.MusicSource.Play();
		this.MusicSource.volume = this.volumeDefault;
	}

	public void MusicBackGroudPlayInGame()
	{
		// Unlike MusicBackGroudPlay, this skips the mute check and always starts the music.
		this.MusicSource.Play();
		this.MusicSource.volume = this.volumeDefault;
	}

	public void MusicBackGroudStop()
	{
		this.MusicSource.Stop();
	}

	public void PlaySoundOneShort(string name, float volume = 1f)
	{
		// An unknown name makes the lookup return -1, and indexing the list with -1 throws
		// ArgumentOutOfRangeException.
		this.PlaySound(MusicClipDefines.Instance.ListAudioClip[MusicClipDefines.Instance.ListNameReturnIndex(name)], volume);
	}

	public void PlaySound(AudioClip clip, float volume = 1)
	{
		if (StartGameManager.Instance._saveGame._IsMusicMute)
		{
			return;
		}
		int sourceCount = this.AudioSources.Length;
		// Uses the first idle source. If every source is busy, the loop ends and the sound is not
		// played.
		for (int i = 0; i < sourceCount; i++)
		{
			AudioSource audioSource = this.AudioSources[i];
			if (!audioSource.isPlaying)
			{
				audioSource.volume = volume;
				audioSource.PlayOneShot(clip);
				break;
			}
		}
	}
}
