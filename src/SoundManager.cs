using UnityEngine;

/// <summary>
/// Plays the music and the effects through two AudioSources of its own. Created on first use and kept
/// across scenes, like MenuController.
/// </summary>
public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Volumes go in whole steps from 0 to this; GaugeBehaviour needs one texture per step.
	/// </summary>
	public static readonly int MAX_VOLUME = 5;

	private static SoundManager mInstance;
	private AudioSource bgmSource;
	private AudioSource sfxSource;
	private int bgmVolume;
	private int sfxVolume;
	private bool soundEnabled = true;

	public static SoundManager GetInstance() {
		if(mInstance == null) {
			mInstance = new GameObject("MySoundManager").AddComponent<SoundManager>();
		}
		return mInstance;
	}

	void Awake() {
		DontDestroyOnLoad(this);
		bgmSource = gameObject.AddComponent<AudioSource>();
		sfxSource = gameObject.AddComponent<AudioSource>();
		SetBGMVolume(MAX_VOLUME);
		SetSfxVolume(MAX_VOLUME);
	}

	/// <summary>
	/// Off, no effect plays and the music is muted.
	/// </summary>
	public bool SoundEnabled {
		get { return soundEnabled; }
		set {
			soundEnabled = value;
			bgmSource.mute = !value;
		}
	}

	public void PlayBGM(int id, bool loop) {
		bgmSource.clip = LoadClip(Constants.RSC_STR_BGM, id);
		bgmSource.loop = loop;
		bgmSource.Play();
	}

	public void StopBGM() {
		bgmSource.Stop();
	}

	public void PlaySfxOneShot(int id) {
		if(soundEnabled) {
			sfxSource.PlayOneShot(LoadClip(Constants.RSC_STR_SFX, id));
		}
	}

	public int GetBGMGlobalVolume() {
		return bgmVolume;
	}

	public int GetSfxGlobalVolume() {
		return sfxVolume;
	}

	/// <summary>
	/// Held within 0..MAX_VOLUME.
	/// </summary>
	public void SetBGMVolume(int volume) {
		bgmVolume = Mathf.Clamp(volume, 0, MAX_VOLUME);
		bgmSource.volume = (float)bgmVolume / MAX_VOLUME;
	}

	public void SetSfxVolume(int volume) {
		sfxVolume = Mathf.Clamp(volume, 0, MAX_VOLUME);
		sfxSource.volume = (float)sfxVolume / MAX_VOLUME;
	}

	private AudioClip LoadClip(string name, int id) {
		return Resources.Load(name + id.ToString("D2"), typeof(AudioClip)) as AudioClip;
	}
}
