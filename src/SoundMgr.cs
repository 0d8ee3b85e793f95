/*
 * Plays music and effects by clip name through the static self instance. Awake indexes clips by
 * name, so duplicate names throw there. Apply then sets each volume to 1 or 0 from the bgm and fx
 * PlayerPrefs keys, which default to on. Unknown names are ignored.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class SoundMgr : MonoBehaviour {
	public AudioSource bgm;
	public AudioSource effect;
	public AudioClip[] clips;
	public static SoundMgr self;

	Dictionary<string, AudioClip> dic = new Dictionary<string, AudioClip>();
	
	void Awake()
	{
		self = this;
		
		foreach(AudioClip clip in clips)
		{
			dic.Add(clip.name, clip);
		}

		Apply();
	}
	
	public void Apply()
	{
		int bgmOn = PlayerPrefs.GetInt("bgm", 1);
		int fxOn = PlayerPrefs.GetInt("fx", 1);
		
		if(bgm != null)
		{
			if(bgmOn == 1) bgm.volume = 1;
			else bgm.volume = 0;
		}

		if(effect != null)
		{
			if(fxOn == 1) effect.volume = 1;
			else effect.volume = 0;
		}
	}
	
	public void PlayBGM(string str, bool loop)
	{
		if(!dic.ContainsKey(str)) return;
		// A clip with the same name that is still playing is left running rather than restarted.
		if(bgm.clip != null && str == bgm.clip.name && bgm.isPlaying) return;
		AudioClip clip = dic[str];
		bgm.loop = loop;
		bgm.Stop();
		bgm.clip = clip;
		bgm.Play();
	}

	public void StopBGM() { bgm.Stop(); }
	
	public void Play(string str)
	{
		if(!dic.ContainsKey(str)) return;
		AudioClip clip = dic[str];
		effect.PlayOneShot(clip);
	}
}
