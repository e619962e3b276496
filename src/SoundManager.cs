/*
 * Plays music and sound effects looked up by key. Awake copies the configured clip list into a
 * dictionary and collects the AudioSources under sfxParent. Initialize and SaveData move the music
 * and effects flags from and to the account save data. One-shot effects rotate round-robin through
 * the sfxSources pool, so a new sound interrupts only one started a full pool cycle earlier.
 * PlaySingle and PlaySingleClip use a given source or the ambient source instead. Each effect call
 * returns silently when effects are disabled or the key is unknown.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : BaseManager
{
    [SerializeField]
    private AudioSource bgmSource;

    [SerializeField]
    private AudioSource sfxAmbientSource;

    [SerializeField]
    private List<AudioSource> sfxSources;
    private List<AudioSource> _sourceList;
    private int currentSFXIndex = 0;

    [SerializeField]
    private AudioList sfxList;

    [SerializeField]
    private Transform sfxParent;

    private Dictionary<string, AudioClip> _sfx;

    [SerializeField]
    private float lowPitchRange = 0.95f;

    [SerializeField]
    private float highPitchRange = 1.05f;

    private bool _isSoundEffectsEnabled = true;
    private bool _isMusicEnabled = true;

    public AudioSource BGM
    {
        get { return bgmSource; }
    }

    public bool IsSoundEffectEnabled
    {
        get { return _isSoundEffectsEnabled; }
    }

    public bool IsMusicEnabled
    {
        get { return _isMusicEnabled; }
    }

    void Awake()
    {
        // Add all audio clips to a dictionary for faster access
        _sfx = new Dictionary<string, AudioClip>();
        _sourceList = new List<AudioSource>();

        foreach (AudioData data in sfxList.audioData)
        {
            // Dictionary.Add throws on a repeated key, so each key in the audio list must be
            // unique.
            _sfx.Add(data.key, data.clip);
        }

        InitializeSFXParent();
    }

    private void InitializeSFXParent()
    {
        _sourceList.Clear();
        AudioSource[] sfxArray = sfxParent.GetComponentsInChildren<AudioSource>();
        foreach (AudioSource audioSource in sfxArray)
        {
            _sourceList.Add(audioSource);
        }
    }

    public override void Initialize()
    {
        // Both flags default to true until Initialize reads the save data.
        _isMusicEnabled = AccountManager.Instance.SaveData.IsMusicEnabled;
        _isSoundEffectsEnabled = AccountManager.Instance.SaveData.IsSFXEnabled;
    }

    public override void SaveData()
    {
        AccountManager.Instance.SaveData.IsMusicEnabled = _isMusicEnabled;
        AccountManager.Instance.SaveData.IsSFXEnabled = _isSoundEffectsEnabled;
    }

    public AudioClip AudioClip(string key)
    {
        // Unlike the play methods, this indexer throws KeyNotFoundException for an unknown key.
        return _sfx[key];
    }

    public void PlaySFX(string key, float volume = 1f)
    {
        if (!_isSoundEffectsEnabled) return;

        if (!_sfx.ContainsKey(key))
            return;

        // Reuses the next pool source; with three sources the index runs 0, 1, 2, 0, so a fourth
        // sound replaces the first if it is still playing.
        sfxSources[currentSFXIndex].clip = _sfx[key];
        sfxSources[currentSFXIndex].volume = volume;
        // Position resets to the origin because PlaySingleAtPoint moves pool sources elsewhere.
        sfxSources[currentSFXIndex].transform.position = Vector3.zero;

        sfxSources[currentSFXIndex].Play();

        // Wraps to 0 after the last source; an empty sfxSources list throws on the indexing above.
        if (currentSFXIndex >= sfxSources.Count - 1)
        {
            currentSFXIndex = 0;
        }
        else
        {
            ++currentSFXIndex;
        }
    }

    public void PlaySFX(string key, float delay, float volume = 1f)
    {
        if (!_isSoundEffectsEnabled) return;

        if (!_sfx.ContainsKey(key))
            return;

        sfxSources[currentSFXIndex].clip = _sfx[key];
        sfxSources[currentSFXIndex].volume = volume;
        sfxSources[currentSFXIndex].transform.position = Vector3.zero;

        // The index still advances now, so later calls skip this source even before its delayed
        // sound starts.
        sfxSources[currentSFXIndex].PlayDelayed(delay);

        if (currentSFXIndex >= sfxSources.Count - 1)
        {
            currentSFXIndex = 0;
        }
        else
        {
            ++currentSFXIndex;
        }
    }

    /// <summary>
    /// Plays on a caller-owned source and sets its loop flag; the pool index is untouched.
    /// </summary>
    public void PlaySingle(AudioSource audioSource, string key, float volume = 1f, bool loop = false)
    {
        if (!_isSoundEffectsEnabled) return;

        if (!_sfx.ContainsKey(key))
            return;

        audioSource.clip = _sfx[key];
        audioSource.volume = volume;
        audioSource.loop = loop;

        audioSource.Play();
    }

    public void PlaySingleClip(string key, float volume = 1f)
    {
        if (!_isSoundEffectsEnabled) return;

        if (!_sfx.ContainsKey(key))
            return;

        // Every call shares the one ambient source, so a new clip cuts off the previous one.
        sfxAmbientSource.clip = _sfx[key];
        sfxAmbientSource.volume = volume;

        sfxAmbientSource.Play();
    }

    public void PlaySingleAtPoint(string key, Vector3 position)
    {
        if (!_isSoundEffectsEnabled) return;

        if (!_sfx.ContainsKey(key))
            return;

        sfxSources[currentSFXIndex].clip = _sfx[key];
        sfxSources[currentSFXIndex].transform.position = position;
        sfxSources[currentSFXIndex].volume = 1f;

        sfxSources[currentSFXIndex].Play();

        if (currentSFXIndex >= sfxSources.Count - 1)
        {
            currentSFXIndex = 0;
        }
        else
        {
            ++currentSFXIndex;
        }
    }

    public void PlayBGM(AudioClip clip)
    {
        // The clip is assigned even while music is off, so a later ToggleMusic(true) plays it.
        bgmSource.clip = clip;
        if (!_isMusicEnabled)
            return;

        bgmSource.Play();
    }

    public void ToggleSoundEffects(bool enabled)
    {
        // Only blocks new effects; sounds already playing continue to the end.
        _isSoundEffectsEnabled = enabled;
    }

    public void ToggleMusic(bool enabled)
    {
        _isMusicEnabled = enabled;
        
        if (enabled)
            bgmSource.Play();
        else
            bgmSource.Stop();
    }
}
