/*
 * Plays a sound effect through StarSFXManager whenever the Button on the same GameObject is
 * clicked.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Class for spawning SFX from a gameObject.
/// </summary>
public class StarSoundEffect : MonoBehaviour
{
	/// <summary>
	/// Must name an sfxTriggerEvent member, and the listener is added only when it is non-empty.
	/// </summary>
	public string buttonClickSoundGroup;
	public string buttonClickSoundEvent;

	private bool addedButtonClickListener = false;

	void Start()
	{
		if (!string.IsNullOrEmpty(buttonClickSoundGroup))
		{
			var button = gameObject.GetComponent<Button>();
			if (button != null)
			{
				button.onClick.AddListener(ButtonClickListener);
				addedButtonClickListener = true;
			}
		}
	}

	void OnDestroy()
	{
		if (addedButtonClickListener)
		{
			var button = gameObject.GetComponent<Button>();
			if (button != null)
			{
				button.onClick.RemoveListener(ButtonClickListener);
			}
		}
	}

	private void ButtonClickListener()
	{
		sfxTriggerEvent sound;
		try
		{
			// A name that does not parse leaves the click silent.
			sound = (sfxTriggerEvent)System.Enum.Parse(typeof(sfxTriggerEvent), buttonClickSoundGroup);
		}
		catch (Exception)
		{
			return;
		}
		// A null event name plays the group's DEFAULT entry.
		StarSFXManager.TriggerSFX(sound, buttonClickSoundEvent);
	}
}
