/*
 * Keeps a registry of sounds by name, reached through GC.C_AudioManager, which creates the single
 * AudioManager on first use. _SetData adds or replaces a name's type, use flag, volume and loop
 * setting. _Play and _Stop look the name up through _ReturnData, which logs and gives null for
 * unknown names. _Play acts only for a registered sound whose UseFlg is true, while _Stop acts for
 * any registered sound; both only log what they would do.
 */
using UnityEngine;
using System.Collections.Generic;

public enum enumSoundType {
	BGM,
	SE,
}

/// <summary>
/// 全体共通のマネージャー
/// </summary>
public static class GC {
	private static AudioManager myAudioManager;
	public static AudioManager C_AudioManager {
		get {
			// Made on first use and kept for the whole run, so sounds are registered once.
			if (null == myAudioManager) {
				myAudioManager = new AudioManager();
			}
			return myAudioManager;
		}
	}
}

/// <summary>
/// サウンドの登録と再生、停止
/// </summary>
public class AudioManager {
	private class ClassSoundData {
		public enumSoundType SoundType;
		public bool UseFlg;			//使うか
		public float Volume;
		public bool LoopFlg;
	}

	private Dictionary<string, ClassSoundData> C_SoundData = new Dictionary<string, ClassSoundData>();

	public void _SetData(string SoundName, enumSoundType SoundType, bool UseFlg, float Volume, bool LoopFlg) {
		C_SoundData[SoundName] = new ClassSoundData { SoundType = SoundType, UseFlg = UseFlg, Volume = Volume, LoopFlg = LoopFlg };
	}

	public void _Play(string SoundName) {
		ClassSoundData Data = _ReturnData(SoundName);
		if (null != Data && Data.UseFlg) {
			Debug.Log("AudioManager: play " + Data.SoundType + " " + SoundName + " volume=" + Data.Volume + " loop=" + Data.LoopFlg);
		}
	}

	public void _Stop(string SoundName) {
		if (null != _ReturnData(SoundName)) {
			Debug.Log("AudioManager: stop " + SoundName);
		}
	}

	/// <summary>
	/// 登録していない名前はログだけ出してnull
	/// </summary>
	private ClassSoundData _ReturnData(string SoundName) {
		if (!C_SoundData.ContainsKey(SoundName)) {
			Debug.Log("AudioManager: " + SoundName + " is not registered");
			return null;
		}
		return C_SoundData[SoundName];
	}
}
