/*
 * Drives a task bubble that grows from a small icon into a bar showing the task title, progress
 * and costs, then shrinks back. Clicks move it through TaskState: the first click expands, later
 * clicks ask the task to progress, and touching elsewhere contracts it. Expand, Contract and the
 * progress step only start gtTweener width tweens; the tween callbacks Expanded, Contracted and
 * Progressed set the final state. Init records the contracted widths from the layout, and
 * Initialize works out the expanded widths from the measured title. Animator triggers are stored
 * in a field and fired on the next Update, and HideTask waits for the completion animation and
 * particles before it deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;

using pellaNo.UI;
using pellaNo.GameSystems;

using System.Collections;

using pellaNo;
using pellaNo.Objects;

using pellaNo.Manager;

[System.Serializable]
public class StarTaskUIObject : TaskUIObject
{
	//Variables
	//Privates
	private const int MinProgressBarWidth = 100;
	/// <summary>
	/// Added on each side of the title, so the expanded bar is the title width plus twice this.
	/// </summary>
	private const int ProgressBarTextPadding = 30;
	private const int MainBackExtraSpacing = 130;
	/// <summary>
	/// Shared length of every expand, contract, progress and cost-resize tween, so all parts of the
	/// bubble finish together.
	/// </summary>
	private const int TweenDuration = 350;

	/// <summary>
	/// Expanding and Contracting are set when the tweens start. The callbacks then move to Expanded
	/// or Contracted, and a callback that finds the opposite in-flight state returns, so the most
	/// recent request wins. Progressing covers the mask tween that follows an accepted click.
	/// </summary>
	private enum TaskState
	{
		Contracted,
		Expanding,
		Expanded,
		Contracting,
		Progressing
	}

	public gtUIObject energy_icon;
	public gtUIObject energy_text;
	public gtUIObject cash_icon;
	public gtUIObject cash_text;
	public gtUIObject container;
	public gtUIObject m_CostContainer;
	public gtUIObject m_TaskBG;
	public Color m_QuestColor;
	public Color m_ProjectColor;
	public Color m_DateColor;
	public Color m_HangoutColor;
	
	/// <summary>
	/// Queued by SetTaskPoint and consumed once by Update, which fires it and clears it.
	/// </summary>
	string m_triggerName;
	private StarTaskObject Parent;
	
	protected Animator m_animator;
	
	/// <summary>
	/// Last energy and cash amounts given to SetCost. TurnOnCosts shows each icon and text pair
	/// only when its total is above zero.
	/// </summary>
	private int cTotal=0, eTotal=0;
	
	private bool m_2xSized;

	private float buttonMaxWidth;
	private float buttonMinWidth;

	/// <summary>
	/// Expanded target widths, computed in Initialize from the title and recomputed in Progressed
	/// when the task completes.
	/// </summary>
	private float mainBackMaxWidth;
	private float progressBarMaxWidth;
	private float progressBackMaxWidth;

	/// <summary>
	/// Contracted target widths, captured in Init from the sizes the layout starts with.
	/// </summary>
	private float mainBackMinWidth;
	private float progressBarMinWidth;
	private float progressBackMinWidth;
	private float progressBarMaskHeight;

	private TaskState taskState = TaskState.Contracted;

	/// <summary>
	/// Category icon chosen by ColorTask. It stays null until then, which is why the tween code
	/// checks it.
	/// </summary>
	private GameObject icon;
	public GameObject iconContainer;
	
	public Image pointer;
	public gtImage MainBack;
	public gtImage ProgressBack;
	public gtImage ProgressBar;
	public Text ProgressBarText;
	public gtUIObject ProgressBarMask;
	public Button button;

	public ParticleSystem completeParticles;
	public ParticleSystem clickedParticles;
	//Variables
	
	//Functions
	//Privates
	
	public override void SetTaskReference(Task task)
	{
		// Base call first, so that task is set before Initialize reads its save data and
		// definition.
		base.SetTaskReference(task);
		Initialize();
	}
	
	//coroutines
	public override IEnumerator HideTask()
	{
		// If the task is already complete, Contract hands off to Progressed instead of shrinking
		// the bubble.
		Contract();
		TurnOnCosts(false);
		Animator anim = gameObject.GetComponent<Animator>();
		if(anim != null)
		{
			var ac = anim.runtimeAnimatorController;
			float time = 0;
			// Looks up the length of the "progress_complete" clip. If several clips match, the
			// last one wins; if none match, the wait is 0.
			for (int i = 0; i < ac.animationClips.Length; i++)
			{
				if(ac.animationClips[i].name == "progress_complete")
				{
					time = ac.animationClips[i].length;
				}
			}
			// Waits for that length only while layer 0 is currently in that state.
			if (anim.GetCurrentAnimatorStateInfo(0).IsName("progress_complete"))
			{
				yield return new WaitForSeconds( time );
			}		
		}
		
		MakeInvisible();
		
		// Gives the completion particles their full duration before the whole object is switched
		// off.
		yield return new WaitForSeconds( completeParticles.duration );
		
		gameObject.SetActive( false );
	}
	
	public void MakeInvisible()
	{
		button.interactable = false;
		// The Selectable on this object is switched along with the button, so neither can be used
		// while hidden.
		GetComponent<Selectable>().interactable = false;
		// Only alpha changes and the RGB is kept, so the category tint set by ColorTask comes back
		// with MakeVisible.
		MainBack.image.color = new Color(MainBack.image.color.r, MainBack.image.color.g, MainBack.image.color.b, 0);
		iconContainer.SetActive(false);
		pointer.color = new Color(pointer.color.r, pointer.color.g, pointer.color.b, 0);
		ProgressBack.image.color = new Color(ProgressBack.image.color.r, ProgressBack.image.color.g, ProgressBack.image.color.b, 0);		
	}
	
	public void MakeVisible()
	{
		button.interactable = true;
		GetComponent<Selectable>().interactable = true;
		MainBack.image.color = new Color(MainBack.image.color.r, MainBack.image.color.g, MainBack.image.color.b, 1);
		iconContainer.SetActive(true);
		pointer.color = new Color(pointer.color.r, pointer.color.g, pointer.color.b, 1);
		ProgressBack.image.color = new Color(ProgressBack.image.color.r, ProgressBack.image.color.g, ProgressBack.image.color.b, 1);	
	}

	public override void ShowTask()
	{
		gameObject.SetActive(true);
		MakeVisible();
	}
	
	private void SetSizeRetina()
	{		
	    m_2xSized = true;
	    MainBack.gameObject.SetActive(true);
	    ProgressBarText.gameObject.SetActive(true);

	    ProgressBarText.gameObject.SetActive(false);
	}
	
	private void SetTransformRetina(GameObject p_GO)
	{
	    // The results include p_GO's own RectTransform, and each one is doubled; for example,
	    // anchoredPosition (10,5) becomes (20,10).
	    RectTransform [] RT = p_GO.GetComponentsInChildren<RectTransform>();

	    for (int i = 0; i < RT.Length;++i)
	    {
	        RT[i].anchoredPosition *= 2;
	        RT[i].sizeDelta *= 2;
	    }
	}
	
	///////////////////////////////////////////////////////////////////////////////////
	// Events
	///////////////////////////////////////////////////////////////////////////////////
	public void OnTouchOff()
	{
		// Every state leads to Contract, and Contract turns into a completion hand-off when all
		// clicks are done.
		switch(taskState)
		{
			case TaskState.Expanded:
			{
				Contract();
				break;
			}
			
			case TaskState.Contracted:
			case TaskState.Progressing:
			{
				Contract();
				break;
			}
			case TaskState.Expanding:
			case TaskState.Contracting:
			{
				Contract();
				break;
			}
		}
	}
	
	public void OnClick()
	{
		// Clicks during Expanding, Contracting or Progressing are ignored, so taps during a tween
		// do not start new ones.
		switch(taskState)
		{
			case TaskState.Contracted:
			{			
				Expand();
				break;
			}
			
			case TaskState.Expanded:
			{
				Progress();
				break;
			}
		}
	}	
	///////////////////////////////////////////////////////////////////////////////////
	// 
	///////////////////////////////////////////////////////////////////////////////////
	
	protected override void Init()
	{
		// Started here, before their sizes are read below.
		MainBack.Start();
		ProgressBack.Start();
		ProgressBar.Start();
		ProgressBarMask.Start();
		energy_text.Start();
		cash_text.Start();
		m_TaskBG.Start();
		
		// The starting layout sizes become the contracted targets used by Contract, and the base
		// for the expanded back width.
		progressBackMinWidth = ProgressBack.rectTransform.sizeDelta.x;
		progressBarMinWidth = ProgressBar.rectTransform.sizeDelta.x;
		mainBackMinWidth = MainBack.rectTransform.sizeDelta.x;
		progressBarMaskHeight = ProgressBarMask.rectTransform.sizeDelta.y;
		
		// The pointer direction comes from the parent StarTaskObject's vertical and horizontal
		// settings, and is only applied once a task is set.
		if (transform.GetComponentInParent<StarTaskObject>() && task != null)
		{
			SetTaskPoint(transform.GetComponentInParent<StarTaskObject>().m_VerDir == StarTaskObject.VDirection.Up,
			transform.GetComponentInParent<StarTaskObject>().m_HorDir == StarTaskObject.HDirection.Right);
			ColorTask();
		}
	}
	
	private void Initialize()
	{
		// Without save data the bubble is hidden and no widths are computed.
		if(task.SaveData == null)
		{
			gameObject.SetActive(false);
			return;
		}
		
		//Calculate the widths of the components
		float textWidth = SetTitle(task.Definition.Text);
		// The text rect gets the exact measured width, before the minimum is applied.
		ProgressBarText.rectTransform.sizeDelta = new Vector2(textWidth, ProgressBarText.rectTransform.sizeDelta.y);
		// Example: a title measuring 80 is raised to 100, so progressBarMaxWidth = 160. With
		// contracted widths of 120 for the back and 110 for the bar, progressBackMaxWidth = 170
		// and buttonMaxWidth = 250.
		if(textWidth < MinProgressBarWidth)
		{
			textWidth = MinProgressBarWidth;
		}
		progressBarMaxWidth = textWidth + (ProgressBarTextPadding*2);
		progressBackMaxWidth = progressBarMaxWidth + (progressBackMinWidth - progressBarMinWidth);
		buttonMaxWidth = progressBackMaxWidth + 80;
		//Created this var to adjust the button width for the longer bar while out-of-game
		buttonMinWidth = 125;
		//Adjust main back width for costs
		if(task.SaveData.totalClicks == 0 && task.Definition.FirstTimeCosts.Count == 1)
		{
			// The wider main back makes room for the cash cost, which is only shown before the
			// first click when there is exactly one first-time cost. Expand and Progress repeat
			// this rule because totalClicks changes.
			mainBackMaxWidth = 155;
		}
		else
		{
			mainBackMaxWidth = 75;
		}
		
		// The title stays hidden while contracted; Expanded enables it.
		SetTitleEnabled(false);
		
		m_animator = GetComponent<Animator>();
	}
	
	public void Update()
	{
		// SetTaskPoint only stores a trigger when m_animator is already set, and that only happens
		// after Initialize has run.
		if(m_triggerName != null)
		{			
			m_animator.SetTrigger(m_triggerName);
			m_triggerName = null;
		}
	}
	
	private void Expand()
	{
		taskState = TaskState.Expanding;

		StarSFXManager.TriggerSFX(sfxTriggerEvent.OnTaskBubble, "open");

		// A completed task that is reopened starts again from zero clicks, so the bar empties and
		// the first-time cost rule applies again.
		if(task.SaveData.totalClicks == task.Definition.TotalClicks)
		{
			task.SaveData.totalClicks = 0;
		}
		if(task.SaveData.totalClicks == 0 && task.Definition.FirstTimeCosts.Count == 1)
		{
			mainBackMaxWidth = 155;
		}
		else
		{
			mainBackMaxWidth = 75;
		}
		
		//Setup tweens
		if(icon != null)
		{
			// Tweens still running on these parts are removed first, so the expand targets do not
			// run alongside leftover contract tweens.
			gtTweener.RemoveTween(icon.GetComponent<gtImage>());
		}
		
		gtTweener.RemoveTween(MainBack);
		gtTweener.RemoveTween(m_TaskBG);
		gtTweener.RemoveTween(ProgressBack);
		gtTweener.RemoveTween(ProgressBar);
		gtTweener.RemoveTween(ProgressBarMask);
		gtTweener.RemoveTween(button.GetComponent<gtImage>());
		
		if(icon != null)
		{
			// The icon fades out while the bubble grows, and Contract fades it back in.
			gtTweener.AddTween(icon.GetComponent<gtImage>(), TweenDuration)
																.TweenAlpha(0);
		}
		
		// Only MainBack carries the completion callback; because every tween shares TweenDuration,
		// it marks the end of the whole expand.
		gtTweener.AddTween(MainBack, TweenDuration)
																	.TweenDimensions(new Vector2(mainBackMaxWidth, MainBack.rectTransform.sizeDelta.y))
																	.WithCallback(Expanded);
		
		// The task background tracks the ProgressBack size, including its height.
		gtTweener.AddTween(m_TaskBG, TweenDuration)
																	.TweenDimensions(new Vector2(progressBackMaxWidth, ProgressBack.rectTransform.sizeDelta.y));
		gtTweener.AddTween(ProgressBack, TweenDuration)
																	.TweenDimensions(new Vector2(progressBackMaxWidth, ProgressBack.rectTransform.sizeDelta.y));
		
		gtTweener.AddTween(ProgressBar, TweenDuration)
																	.TweenDimensions(new Vector2(progressBarMaxWidth, ProgressBar.rectTransform.sizeDelta.y));
		
		// The mask shows the filled part of the bar, so its width follows the current click
		// fraction rather than the full width.
		gtTweener.AddTween(ProgressBarMask, TweenDuration)
																	.TweenDimensions(new Vector2(GetCurrentProgressBarWidth(), progressBarMaskHeight));
		
		gtTweener.AddTween(button.GetComponent<gtImage>(), TweenDuration)																	
																	.TweenDimensions(new Vector2(buttonMaxWidth, button.GetComponent<RectTransform>().sizeDelta.y));
		
	}
	
	private void Contract()
	{
		// With all clicks done, nothing is tweened; the current state is passed to Progressed,
		// which plays the completion effects.
		if(task.SaveData.totalClicks == task.Definition.TotalClicks)
		{
			gtEvent ev = new gtEvent(ETweenEvent_Type.Complete, taskState);
			Progressed(ev);
			return;
		}
		
		taskState = TaskState.Contracting;
		
		// The costs and the title are hidden at once, before the shrink starts.
		TurnOnCosts(false);
		
		SetTitleEnabled(false);

		//Setup tweens
		if(icon != null)
		{
			gtTweener.RemoveTween(icon.GetComponent<gtImage>());
		}
		
		gtTweener.RemoveTween(MainBack);
		gtTweener.RemoveTween(m_TaskBG);
		gtTweener.RemoveTween(ProgressBack);
		gtTweener.RemoveTween(ProgressBar);
		gtTweener.RemoveTween(ProgressBarMask);
		gtTweener.RemoveTween(button.GetComponent<gtImage>());
		
		if(icon != null)
		{
			gtTweener.AddTween(icon.GetComponent<gtImage>(), TweenDuration)
																.TweenAlpha(1);
		}
		
		gtTweener.AddTween(MainBack, TweenDuration)
																	.TweenDimensions(new Vector2(mainBackMinWidth, MainBack.rectTransform.sizeDelta.y))
																	.WithCallback(Contracted);
		
		gtTweener.AddTween(m_TaskBG, TweenDuration)
																	.TweenDimensions(new Vector2(progressBackMinWidth, ProgressBack.rectTransform.sizeDelta.y));
		gtTweener.AddTween(ProgressBack, TweenDuration)
																	.TweenDimensions(new Vector2(progressBackMinWidth, ProgressBack.rectTransform.sizeDelta.y));
		
		// The mask goes back to the contracted bar width, not to zero.
		gtTweener.AddTween(ProgressBarMask, TweenDuration)
																	.TweenDimensions(new Vector2(progressBarMinWidth, progressBarMaskHeight));
		
		gtTweener.AddTween(ProgressBar, TweenDuration)
																	.TweenDimensions(new Vector2(progressBarMinWidth, ProgressBar.rectTransform.sizeDelta.y));
		
		gtTweener.AddTween(button.GetComponent<gtImage>(), TweenDuration)
																	.TweenDimensions(new Vector2(buttonMinWidth, button.GetComponent<RectTransform>().sizeDelta.y));
	}
	
	private void Progress()
	{
		// progressSuccessCallback is handed to the task; the state change, mask tween and cost
		// update happen there, not here.
		task.Progress(progressSuccessCallback);

		// Checked after Progress, since the click count may have changed.
		if(task.SaveData.totalClicks == 0 && task.Definition.FirstTimeCosts.Count == 1)
		{
			mainBackMaxWidth = 155;
		}
		else
		{
			mainBackMaxWidth = 75;
		}
	}
	
	private void progressSuccessCallback()
	{
		StarSFXManager.TriggerSFX(sfxTriggerEvent.OnTaskBubble, "spend");

		taskState = TaskState.Progressing;

		// The tween passes taskState (Progressing) to Progressed as event data.
		gtTweener.AddTween(ProgressBarMask, TweenDuration)
																	.TweenDimensions(new Vector2(GetCurrentProgressBarWidth(), progressBarMaskHeight))
																	.WithCallback(Progressed, taskState);
		
		// The energy shown is the remaining clicks, for example 5 total with 2 done gives 3. Cash
		// is passed as 0, so SetCost shrinks MainBack back to 75 if a cash cost was showing.
		int E = task.Definition.TotalClicks - task.SaveData.totalClicks;
		
		SetCost(E, 0);
		
		clickedParticles.Play();
	}
	
	///////////////////////////////////////////////////////////////////////////////////
	// Callbacks
	///////////////////////////////////////////////////////////////////////////////////
	private void Expanded(gtEvent e)
	{
		// A contract started before the expand finished, so this late callback leaves the state
		// alone.
		if (taskState == TaskState.Contracting)
		{
			return;
		}
		
		taskState = TaskState.Expanded;
		
		SetTitleEnabled(true);
		
		int E = task.Definition.TotalClicks - task.SaveData.totalClicks;
		int C = 0;
		
		if(task.SaveData.totalClicks == 0 && task.Definition.FirstTimeCosts.Count == 1)
		{
			// Cash is shown only for the first click, taken from the single first-time cost.
			C = task.Definition.FirstTimeCosts[0].Amount;
		}
		
		SetCost(E, C);
		TurnOnCosts(true);
		
	}
	
	private void Contracted(gtEvent e)
	{
		if (taskState == TaskState.Expanding)
		{
			return;
		}
		
		taskState = TaskState.Contracted;
	}
	
	private void Progressed(gtEvent e)
	{
		// On completion the title is filled in again and the expanded widths are recomputed, using
		// the same clamp and padding as Initialize.
		if(task.IsTaskCompleted())
		{
			//Calculate the widths of the components
	        float textWidth = SetTitle(task.Definition.Text);

	        ProgressBarText.rectTransform.sizeDelta = new Vector2(textWidth, ProgressBarText.rectTransform.sizeDelta.y);
			
			if(textWidth < MinProgressBarWidth)
			{
				textWidth = MinProgressBarWidth;
			}
			
			progressBarMaxWidth = textWidth + (ProgressBarTextPadding*2);
			progressBackMaxWidth = progressBarMaxWidth + (progressBackMinWidth - progressBarMinWidth);
			
			completeParticles.Play();
		}
		
		// The state returns to Expanded whether or not the task completed, so the next click
		// progresses again.
		taskState = TaskState.Expanded;
		
		// The task is told last, after the UI state has been updated.
		task.Progressed();
	}
	///////////////////////////////////////////////////////////////////////////////////
	// Misc
	///////////////////////////////////////////////////////////////////////////////////
	private float SetTitle(string text)
	{
		//check for time variables and fill them in
		string final_string = gtVariableTable.FillInString(text);
		//also check for hours:minutes;
		if ((final_string.Contains("@")) && (final_string.Contains(":")))
		{
			// Text containing both characters is wrapped in percent signs and filled in a second
			// time.
			final_string = "%" + final_string + "%";
			final_string = gtVariableTable.FillInString(final_string);
		}
		
		ProgressBarText.text = final_string;
	    // The preferred width of the filled text is what callers use as the title width.
	    return ProgressBarText.preferredWidth;
	}
	
	private void SetTitleEnabled(bool state)
	{
		ProgressBarText.gameObject.SetActive(state);
	}
	
	private float GetCurrentProgressBarWidth()
	{
		// Fraction of clicks done times the full width; for example, 2 of 5 with a full width of
		// 160 gives 64.
		return progressBarMaxWidth * ((float)task.SaveData.totalClicks/(float)task.Definition.TotalClicks);
	}
	
	private void SetTaskPoint(bool isTop, bool isRightExpand)
	{
		// No trigger is stored if the animator has not been fetched yet.
		if(m_animator != null)
		{
			if(isTop)
			{
				if(isRightExpand)
				{
					m_triggerName = "expand_up";
				}
				else
				{
					m_triggerName = "expand_up_left";
				}
			}
			else
			{
				if(isRightExpand)
				{
					m_triggerName = "expand_down";
				}
				else
				{
					m_triggerName = "expand_down_left";
				}		
			}
		}
	}
	
	private void ColorTask()
	{
		// Each category uses a fixed child index under iconContainer (0 to 3) and its own colour.
		// Any other category falls back to child 3 and m_ProjectColor. The previous icon is hidden
		// first.
		if(task.Definition.CategoryId == "quest_task")
		{
			if (icon != null)
				icon.SetActive(false);
			icon = iconContainer.transform.GetChild(0).gameObject;
			icon.SetActive(true);
			
			pointer.color = m_QuestColor;
			
			
			MainBack.image.color = m_QuestColor;
			ProgressBar.image.color = m_QuestColor;
		}
		else if(task.Definition.CategoryId == "project_date")
		{
			if (icon != null)
				icon.SetActive(false);
			icon = iconContainer.transform.GetChild(1).gameObject;
			icon.SetActive(true);
			
			pointer.color = m_DateColor;
			
			MainBack.image.color = m_DateColor;
			ProgressBar.image.color = m_DateColor;
		}
		else if(task.Definition.CategoryId == "project_hangout")
		{
			if (icon != null)
				icon.SetActive(false);
			icon = iconContainer.transform.GetChild(2).gameObject;
			icon.SetActive(true);
			
			pointer.color = m_HangoutColor;
			
			MainBack.image.color = m_HangoutColor;
			ProgressBar.image.color = m_HangoutColor;
			
		}
		else
		{
			if (icon != null)
				icon.SetActive(false);
			icon = iconContainer.transform.GetChild(3).gameObject;
			icon.SetActive(true);
			
			pointer.color = m_ProjectColor;
			
			MainBack.image.color = m_ProjectColor;
			ProgressBar.image.color = m_ProjectColor;
		}
	}

	public void SetCost(int ePrice, int cPrice)
	{
		//Adjust the cost container width closer to the widht of the other tasks
		if(cTotal > 0 && cPrice == 0)
		{
			// A cash cost was showing and is now gone, so MainBack shrinks back to the width used
			// without cash.
			gtTweener.AddTween(MainBack, TweenDuration)
																		.TweenDimensions(new Vector2(75, MainBack.rectTransform.sizeDelta.y));
		}
		
		eTotal = ePrice;
		cTotal = cPrice;
		// Both texts are updated even while hidden, so TurnOnCosts can reveal correct values
		// later.
		energy_text.GetComponent<gtUIText>().text.text = "" + eTotal;
		cash_text.GetComponent<gtUIText>().text.text = "" + cTotal;
		
		// Cash is hidden at once when zero; energy visibility is left to TurnOnCosts.
		if (cTotal == 0)
		{
			cash_icon.gameObject.SetActive(false);
			cash_text.gameObject.SetActive(false);
		}
	}
	
	public void TurnOnCosts(bool Active)
	{
		// Active only matters for positive totals; a zero total is always hidden.
		if(eTotal > 0)
		{
			energy_icon.gameObject.SetActive(Active);
			energy_text.gameObject.SetActive(Active);
		}
		else
		{
			energy_icon.gameObject.SetActive(false);
			energy_text.gameObject.SetActive(false);	
		}
		if(cTotal > 0)
		{
			cash_icon.gameObject.SetActive(Active);
			cash_text.gameObject.SetActive(Active);
		}
		else
		{
			cash_icon.gameObject.SetActive(false);
			cash_text.gameObject.SetActive(false);
		}
	}
	//Functions

}
