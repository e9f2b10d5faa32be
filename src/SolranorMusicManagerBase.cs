using UnityEngine;
using System.Collections.Generic;

public class SolranorMusicManagerBase
{
	private static SolranorMusicManagerBase instance;

	private Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();

	protected SolranorMusicManagerBase (){
	}

	public static SolranorMusicManagerBase getInstance () {
		if (instance == null) instance = new SolranorMusicManagerBase();
		return instance;
	}

	/// <summary>
	/// Gives the object an AudioSource for each sound, found by the sound's name.
	/// </summary>
	public void initSoundData(SolranorMusicManager.SoundData[] sounds, GameObject gameObject, float volume){
		sources.Clear();
		foreach (SolranorMusicManager.SoundData sound in sounds) {
			AudioSource source = gameObject.AddComponent<AudioSource>();
			source.clip = sound.clip;
			source.volume = volume;
			sources[sound.name] = source;
		}
	}

	public void play(string name){
		AudioSource source;
		if (sources.TryGetValue(name, out source)) {
			source.Play();
		}
	}
}
