namespace pellaNo.Manager
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	// Singleton
	public class AudioManager : pellaNo.Objects.gtStaticComponent<AudioManager>
	{
		public static readonly int kAudioManagerSaveTypeId	= gtHelpers.FourCC("ADMG");
		public static readonly int kAudioManagerSaveVersion = 1;
	
				
		//List of sounds currently loaded by the client
		private List<SoundFile>					soundFiles				= new List<SoundFile> ();
		private List<SoundCategory>				soundCategories			= new List<SoundCategory> ();

		// List of sounds currently playing
		private static Dictionary<string, AudioResource>	audioSources			= new Dictionary<string, AudioResource> ();

		// Sounds that are paused or already reported as complete
		private static HashSet<AudioResource>	inactiveAudio			= new HashSet<AudioResource> ();
		
		// Sound on/off state
		private bool							m_soundOn				= true;

		public AudioManager() { }

		protected override void OnAwake()
		{
			base.OnAwake ();
		}

		protected override void OnUpdate()
		{	
			List<AudioResource> currentSpaceAudio = new List<AudioResource>(audioSources.Values);

			for(int i = 0; i < currentSpaceAudio.Count; i++)
			{
				AudioResource iter = currentSpaceAudio[i];
				if( (iter != null) && iter.audioSource && (iter.audioSource.isPlaying == false) && !inactiveAudio.Contains(iter))
				{
					inactiveAudio.Add(iter);
					iter.RaiseEvent(EAudioEvent_Type.AudioComplete);
				}
			}
		}
	
		//Called by other classes to set the data about each track
		public void AddLoadedSound(string fileName)
		{
			SoundFile newSound = new SoundFile();
			newSound.soundId = gtHelpers.Hash( fileName );
			newSound.name = fileName.Replace(".mp3", string.Empty);
			soundFiles.Add(newSound);
		}

		public void AddSoundCategory(int categoryId)
		{
			SoundCategory newSoundCategory = new SoundCategory();
			newSoundCategory.id = categoryId;
			newSoundCategory.musicId = 0;
			newSoundCategory.ambientId = 0;

			soundCategories.Add(newSoundCategory);
		}

		public void AddSoundCategoryMusic(int categoryId, int musicId)
		{
			for(int i=0; i<soundCategories.Count; i++)
			{
				SoundCategory data = soundCategories[i];
				if(data.id == categoryId)
				{
					data.musicId = musicId;
					break;
				}
			}
		}

		public void AddSoundCategoryAmbient(int categoryId, int ambientId)
		{
			for(int i=0; i<soundCategories.Count; i++)
			{
				SoundCategory data = soundCategories[i];
				if(data.id == categoryId)
				{
					data.ambientId = ambientId;
					break;
				}
			}
		}


		// Plays a sound that is static (not repeating, not attached to an object)
		public void Play(int soundID)
		{
			string soundFileName = GetSoundFileName(soundID);
			if(soundFileName != null)
			{
				Play(soundID.ToString(), Resources.Load("audio/"+ soundFileName) as AudioClip, Vector3.zero);
			}
		}


		public void PlayCategory(int categoryId)
		{
			SoundCategory category = GetSoundCategory(categoryId);
			if(category != null)
			{
				if(category.musicId != 0)
				{
					Play(categoryId.ToString(), Resources.Load("audio/"+ GetSoundFileName(category.musicId)) as AudioClip, Vector3.zero, true);
				}

				if(category.ambientId != 0)
				{
					Play(categoryId.ToString() + "_ambient", Resources.Load("audio/"+ GetSoundFileName(category.ambientId)) as AudioClip, Vector3.zero, true);
				}
			}
		}

		public void PlayInterrupt(int soundID)
		{
			string soundFileName = GetSoundFileName(soundID);
			if(soundFileName != null)
			{
				PlayInterrupt(soundID.ToString(), Resources.Load("audio/"+ soundFileName) as AudioClip, Vector3.zero);
			}
		}


		// Pauses all other sounds, plays the given one and resumes the others when it completes
		public void PlayInterrupt(string audioKeyName, AudioClip clip, Vector3 position, bool loop = false, Transform parent = null, bool destroy = true, float volume = 1.0f, float pitch = 1.0f)
		{
			PauseAll();
			Play(audioKeyName, clip, position, loop, parent, destroy, volume, pitch);
			
			AudioResource audioRes;
			bool found = audioSources.TryGetValue(audioKeyName, out audioRes);
			if(found)
			{
				audioRes.AddCallback(EAudioEvent_Type.AudioComplete, UnpauseAll);
			}
			else
			{
				UnpauseAll();
			}
		}
		
		
		// Plays a sound that is static (not repeating, not attached to an object)
		public void Play(string audioKeyName, AudioClip clip, Vector3 position, bool loop = false, Transform parent = null, bool destroy = true, float volume = 1.0f, float pitch = 1.0f)
		{
			// If the audio is already loaded, we only want one of that type of sound playing at any given time, so we destroy the current one
			AudioResource audioRes = null;
			bool found = audioSources.TryGetValue(audioKeyName, out audioRes);
			if(found)
			{
                                // Audio source is already playing with a valid clip
				if(audioRes.audioSource)
				{
					return;
				}
			
				Destroy(audioKeyName);
			}

			if (!clip)
            {
                return;
            }

			GameObject audioGameObject = new GameObject(audioKeyName + "_" + clip.name);
			audioGameObject.transform.position = position;

			if(parent)
				audioGameObject.transform.parent = parent;
			
			AudioSource audioSource = audioGameObject.AddComponent<AudioSource>();
			audioSource.clip = clip;

			if(m_soundOn)
	        {
				audioSource.volume = volume;
			}
	        else
	        {
				audioSource.volume = 0;
			}
			
			audioSource.pitch = pitch;
			audioSource.loop = loop;
			audioSource.Play();

			AudioResource newAudioSource = new AudioResource(audioSource, volume);
			audioSources.Add(audioKeyName, newAudioSource);
			
			// Callbacks and non looping sounds get cleaned up
			if(!loop && destroy)
			{	
				newAudioSource.AddCallback(EAudioEvent_Type.AudioComplete, AudioDestroy, audioKeyName);
			}
		}

		public void AudioDestroy(gtEvent pEvent)
		{
			string audioKeyName = (string)pEvent.UserData;
			if(string.IsNullOrEmpty(audioKeyName))
			{
				return;
			}

			Destroy(audioKeyName);
		}

		// Plays a sound attached to the given emitter
		public void Play(string audioKeyName, AudioClip clip, Transform emitter, bool loop = false, Transform parent = null, bool destroy = true, float volume = 1.0f, float pitch = 1.0f)
		{	
			// If the audio is already loaded, we only want one of that type of sound playing at any given time, so we destroy the current one
			AudioResource audioRes = null;
			bool found = audioSources.TryGetValue(audioKeyName, out audioRes);
			if(found)
			{
				Destroy(audioKeyName);
			}
			
			if (!clip) 
            {
                return;
            }
						
			GameObject audioGameObject = new GameObject(audioKeyName + "_" + clip.name);
			audioGameObject.transform.position = emitter.position;
			audioGameObject.transform.parent = emitter;
			
			if(parent)
				audioGameObject.transform.parent = parent;
			
			AudioSource audioSource = audioGameObject.AddComponent<AudioSource>();
			audioSource.clip = clip;

			if(m_soundOn)
	        {
				audioSource.volume = volume;
			}
	        else
	        {
				audioSource.volume = 0;
			}

			audioSource.pitch = pitch;
			audioSource.loop = loop;
			audioSource.Play();
			
			AudioResource newAudioSource = new AudioResource(audioSource, volume);
			audioSources.Add(audioKeyName, newAudioSource);

			// Callbacks and non looping sounds get cleaned up
			if(!loop && destroy)
			{	
				newAudioSource.AddCallback(EAudioEvent_Type.AudioComplete, AudioDestroy, audioKeyName);
			}
		}

		// Destroys the given sound
		public void Destroy(string audioKeyName)
		{
			AudioResource audioRes = null;
			bool found = audioSources.TryGetValue(audioKeyName, out audioRes);
			if(!found)
			{
				return;
			}
				
			if(audioRes.audioSource)
			{	
				GameObject go = audioRes.audioSource.transform.gameObject;
				UnityEngine.Object.Destroy(audioRes.audioSource);
			
				if(go)
				{
					UnityEngine.Object.Destroy(go);
				}
			}
	
			inactiveAudio.Remove(audioRes);
			audioSources.Remove(audioKeyName);
		}
		
		public void DestroyAll()
		{
			foreach(string keyName in new List<string>(audioSources.Keys))
			{
				Destroy(keyName);
			}
			
			audioSources.Clear();
		}
	
		public bool IsPlaying(string audioKeyName)
		{
			AudioResource audioRes = null;
			bool found = audioSources.TryGetValue(audioKeyName, out audioRes);
			if(!found)
			{
				return false;
			}
						
			return audioRes.audioSource && audioRes.audioSource.isPlaying;
		}
		
		// Pauses the given sound
		public void Pause(string audioKeyName)
		{
			AudioResource audioRes = null;
			bool found = audioSources.TryGetValue(audioKeyName, out audioRes);
			if(!found)
			{
				return;
			}
			
			// Audio source destroyed for some other reason
			if(!audioRes.audioSource)
			{
				Destroy(audioKeyName);
				return;
			}
			
			audioRes.audioSource.Pause();
			inactiveAudio.Add(audioRes);
		}
        
		// Unpauses the given sound
		public void Unpause(string audioKeyName)
		{
			AudioResource audioRes = null;
			bool found = audioSources.TryGetValue(audioKeyName, out audioRes);
			if(!found)
			{
				return;
			}
			
			// Audio source destroyed for some other reason
			if(!audioRes.audioSource)
			{
				Destroy(audioKeyName);
				return;
			}
			
			inactiveAudio.Remove(audioRes);
			audioRes.audioSource.Play();
		}
		
		// Pauses all sounds
		public void PauseAll()
		{
			foreach(string keyName in new List<string>(audioSources.Keys))
			{
				Pause(keyName);
			}
		}
	
        // Unpauses all sounds
        public void UnpauseAll(gtEvent pEvent = null)
		{
			foreach(string keyName in new List<string>(audioSources.Keys))
			{
				Unpause(keyName);
			}
		}
	
		// Stops the given sound, pauses if you set stopResume to true
		public void Stop(string audioKeyName, bool stopResume = false)
		{
			AudioResource audioRes = null;
			bool found = audioSources.TryGetValue(audioKeyName, out audioRes);
			if(!found)
			{
				return;
			}
			
			// Audio source destroyed for some other reason
			if(!audioRes.audioSource)
			{
				Destroy(audioKeyName);
				return;
			}

			if(audioRes.audioSource.isPlaying)
			{
				audioRes.audioSource.Stop();	
			}
	        else if(stopResume)
	        {
				inactiveAudio.Remove(audioRes);
				audioRes.audioSource.Play();	
			}
		}
		
		// Stops all sounds
		public void StopAll()
		{
			foreach(string keyName in new List<string>(audioSources.Keys))
			{
				Stop(keyName);
			}
		}
	
		// Calculates the new volume level of the given sound
		public void IncrementVolume(string audioKeyName, float value)
		{
			AudioResource audioRes = null;
			bool found = audioSources.TryGetValue(audioKeyName, out audioRes);
			if(!found)
			{
				return;
			}
			
			// Audio source destroyed for some other reason
			if(!audioRes.audioSource)
			{
				Destroy(audioKeyName);
				return;
			}

			// Volume is the track level
			audioRes.volume += value;
	
			// Sound on State
			if(m_soundOn == true)
			{
				audioRes.audioSource.volume = audioRes.volume;
			}
	
			
		}
		
		// doesn't take in a value, but rather a float - the maximum volume of the object
		public void SetVolume(string audioKeyName, float newVolume)
		{
			AudioResource audioRes = null;
			bool found = audioSources.TryGetValue(audioKeyName, out audioRes);
			if(!found)
			{
				return;
			}
			
			// Audio source destroyed for some other reason
			if(!audioRes.audioSource)
			{
				Destroy(audioKeyName);
				return;
			}
	
			// Volume is the track level used to reset to a value 	
			audioRes.volume = newVolume;
			
			// Sound on State
			if(m_soundOn == true)
			{
				audioRes.audioSource.volume = audioRes.volume;
			}
		}
		
		// Calculates a new pitch/frequency for the given sound
		public void IncrementPitch(string audioKeyName, float value)
		{
			AudioResource audioRes = null;
			bool found = audioSources.TryGetValue(audioKeyName, out audioRes);
			if(!found)
			{
				return;
			}
			
			// Audio source destroyed for some other reason
			if(!audioRes.audioSource)
			{
				Destroy(audioKeyName);
				return;
			}

			audioRes.audioSource.pitch += value;
		}
		
		// Sets the pitch/frequency of the given sound
		public void SetPitch(string audioKeyName, float newPitch)
		{
			AudioResource audioRes = null;
			bool found = audioSources.TryGetValue(audioKeyName, out audioRes);
			if(!found)
			{
				return;
			}
			
			// Audio source destroyed for some other reason
			if(!audioRes.audioSource)
			{
				Destroy(audioKeyName);
				return;
			}

			audioRes.audioSource.pitch = newPitch;	
		}

		public AudioResource GetAudioSource(string audioKeyName)
		{
			AudioResource audioRes = null;
			bool found = audioSources.TryGetValue(audioKeyName, out audioRes);
			if(!found)
			{
				return null;
			}
		
			// Audio source destroyed for some other reason
			if(!audioRes.audioSource)
			{
				Destroy(audioKeyName);
			}

			return audioRes;
		} 
		
		// Completely turns off sound by setting the volume of all sound effects to 0
		public void SoundOff()
		{
			m_soundOn = false;

			List<AudioResource> currentSpaceAudio = new List<AudioResource>(audioSources.Values);

			for(int i = 0; i < currentSpaceAudio.Count; i++)
			{
				AudioResource iter = currentSpaceAudio[i];
				if(iter != null && iter.audioSource && iter != null)
				{
					iter.audioSource.volume = 0;
				}
			}
		}
		
		// Completely turns ons sound by setting the volume of all sound effects to their previous levels
		public void SoundOn()
		{
			m_soundOn = true;

			List<AudioResource> currentSpaceAudio = new List<AudioResource>(audioSources.Values);

			for(int i = 0; i < currentSpaceAudio.Count; i++)
			{
				AudioResource iter = currentSpaceAudio[i];
				if(iter != null && iter.audioSource && iter != null)
				{
					iter.audioSource.volume = iter.volume;
				}
			}
		}

		//---------------------------------------------------------------------
		/// <summary>
		/// Retrieve a sounds file name from its sound id.
		/// Returns null if sound id isn't found.
		/// </summary>
		private string GetSoundFileName(int soundID)
		{
			foreach(SoundFile sound in soundFiles)
			{
				if(sound.soundId == soundID)
				{
					return sound.name;
				}
			}
			
			return null; // sound was NOT found	
		}

		private SoundCategory GetSoundCategory(int categoryId)
		{
			for(int i=0; i<soundCategories.Count; i++)
			{
				SoundCategory cat = soundCategories[i];
				if(cat.id == categoryId)
				{
					return cat;
				}
			}

			return null;
		}	
	}
}
