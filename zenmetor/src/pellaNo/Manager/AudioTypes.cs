using UnityEngine;
using pellaNo.Serialization;

namespace pellaNo.Manager
{
	/// <summary>
	/// Playback object to link a source to a gtEventHandler
	/// </summary>
	public class AudioResource : gtEventHandler
	{
		public AudioSource audioSource;
		public float volume;
		
		public AudioResource(AudioSource source, float vol) : base()
		{
			audioSource = source;
			volume = vol;
		}
	}
	// This class defines a SoundCue, with unique index Id to be played by the game
	public class SoundFile
	{
		public int soundId;
		public string name;
	}
	// A SoundCategory groups multiple sound together for easy parameter editing
	// This allows a global change the volume of many SoundCues at the same time
	public class SoundCategory
	{
		public int id;
		public int musicId;
		public int ambientId;
	}
	public class AudioManagerSerialized : IGtSerializable
	{
		public bool soundOn;
		public BlErrorCode SerializeOut(gtBuffer buffer)
		{
			buffer.AppendValue(soundOn, true);
			return BlErrorCode.kSuccess;
		}
		public BlErrorCode SerializeIn(gtBuffer buffer)
		{
			soundOn = buffer.ReadBlBool();
			return BlErrorCode.kSuccess;
		}
	}
}
