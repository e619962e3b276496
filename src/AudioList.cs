/*
 * Asset holding a list of AudioClips, each paired with a string key.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenuAttribute]
public class AudioList : ScriptableObject 
{
	public List<AudioData> audioData;
}

[System.Serializable]
public class AudioData
{
	public string key;
	public AudioClip clip;
}
