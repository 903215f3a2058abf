using UnityEngine;
using System.Collections.Generic;
using pellaNo.Objects;

namespace pellaNo.Manager
{

	/// <summary>
	/// This class holds all the currently visible rewards on screen to prevent overlapping, and provides ways to create new rewards.
	/// </summary>
	public class gtRewardManager : gtStaticComponent<gtRewardManager> {

		//A list of the different rewards this manager can create, there is one type of reward for each currency, and they must be set up in the editor, 
		//and be in the same order as currency 
		public StarRewardObject[] rewardObjectPrefabs; 

		//A list of all the rewards currently on screen. When a new reward is added and there are more than maximumRewardsOnScreen rewards, the oldest rewards are quickly triggered.
		private List<StarRewardObject> rewardObjects = new List<StarRewardObject>();
		public int maximumRewardsOnScreen = 10;  //Max amount of rewards this has on screen at a time.

		public gtRewardManager()
		{

		}

		/// <summary>
		/// Creates a reward at the desired position on screen of the desired currency type. 
		/// </summary>
		/// <param name="position">The position the reward should be created, in screen coordinates.</param>
		/// <param name="rewardType">The reward type to create as a string. This string must match a currency.</param>
		/// <param name="amount">The amount of the reward to create. Amounts of 3 or more are split over 3 rewards.</param>
		/// <param name="npcIndex">The index of the npc that is fired the event that caused this reward.</param>
		public virtual void GenerateReward(Vector2 position, string rewardType, int amount, int npcIndex = -1)
		{
			GenerateReward(position, gtHelpers.Hash(rewardType), amount, npcIndex);
		}

		/// <summary>
		/// Creates a reward at the desired position on screen of the desired currency type. 
		/// This uses a pre-calculated hash.
		/// </summary>
		/// <param name="position">The position the reward should be created, in screen coordinates.</param>
		/// <param name="rewardType">The type of reward to create, this should be the hash of the currency name.</param>
		/// <param name="amount">The amount of the reward to create. Amounts of 3 or more are split over 3 rewards.</param>
		/// <param name="npcIndex">The index of the npc that is fired the event that caused this reward.</param>
		public virtual void GenerateReward(Vector2 position, int rewardType, int amount, int npcIndex = -1)
		{
			if (amount == 0)//prevent creating more things than we should. 
			{
				gtLogger.LogWarning("managers", "Generating a reward with an amount of 0! Returning.");//should never happen 
				return;
			}

			for (int i = 0; i < gtGameManager.instance.currencyTypes.Length; i++)
			{ 
				if (rewardType == gtHelpers.Hash(gtGameManager.instance.currencyTypes[i]))
				{
					//check to make sure the currency rewards are available
					if (rewardObjectPrefabs[i])
					{
						if (rewardObjectPrefabs[i].gameObject.gameObject)
						{   
                            //project rewards create one reward with a value of 1 for each unit of the amount.
                            for (int b = 0; b < amount && rewardType == gtHelpers.Hash("project"); b++)
                            {
                                GameObject temp = StarGameManager.Instance.GetComponent<StarObjectPool>().GetObjectFromObjectPool(rewardObjectPrefabs[i].gameObject.GetComponent<StarRewardObject>(), "Doobers").gameObject;
                                temp.transform.position = position;
                                StarRewardObject tempRewardObject = temp.GetComponent<StarRewardObject>();
                                temp.name = rewardObjectPrefabs[i].name;
                                tempRewardObject.RewardIcons = new StarRewardObject.RewardGraphics[rewardObjectPrefabs[i].RewardIcons.Length];
                                for (int j = 0; j < rewardObjectPrefabs[i].RewardIcons.Length; j++)//assign the variables of the new object to match the prefab. Since constructors dont exist.
                                {
                                    tempRewardObject.RewardIcons[j] = new StarRewardObject.RewardGraphics(rewardObjectPrefabs[i].RewardIcons[j]);
                                }
                                tempRewardObject.particleColor = rewardObjectPrefabs[i].particleColor;
                                tempRewardObject.tappedParticles.startColor = rewardObjectPrefabs[i].tappedParticles.startColor;

								ParticleSystem.ColorOverLifetimeModule col = tempRewardObject.tappedParticles.colorOverLifetime;
								col.color = GenerateGradient(i, -1);
								for (int y = 0; y < tempRewardObject.tappedParticles.transform.childCount; y++)
								{
									tempRewardObject.tappedParticles.transform.GetChild(y).GetComponent<ParticleSystem>().startColor = rewardObjectPrefabs[i].tappedParticles.transform.GetChild(y).GetComponent<ParticleSystem>().startColor;
									ParticleSystem.ColorOverLifetimeModule col1 = tempRewardObject.tappedParticles.transform.GetChild(y).GetComponent<ParticleSystem>().colorOverLifetime;
									col1.color = GenerateGradient(i, y);
								}

                                rewardObjects.Add(tempRewardObject);
                                rewardObjects[rewardObjects.Count - 1].Initialize(1, gtGameManager.instance.currencyTypes[i], npcIndex);
                                if (rewardObjects.Count > maximumRewardsOnScreen)
                                {
                                    for (int y = 0; y < rewardObjects.Count - maximumRewardsOnScreen; y++)
                                    {
                                        rewardObjects[y].MaxQuickTrigger();
                                    }
                                }
                            }

                            //An amount of 3 or more is split into 3 rewards, the first one also gets the remainder of the division.
                            if (amount >= 3) 
                            {
                                int division = (int)(amount / 3);
                                int extra = (int)(amount % 3);
                                for (int x = 0; x < 3 && rewardType != gtHelpers.Hash("project"); x++)
                                {
                                    GameObject temp = StarGameManager.Instance.GetComponent<StarObjectPool>().GetObjectFromObjectPool(rewardObjectPrefabs[i].gameObject.GetComponent<StarRewardObject>(),"Doobers").gameObject;
                                    temp.transform.position = position;
                                    StarRewardObject tempRewardObject = temp.GetComponent<StarRewardObject>();
                                    temp.name = rewardObjectPrefabs[i].name;
                                    tempRewardObject.RewardIcons = new StarRewardObject.RewardGraphics[rewardObjectPrefabs[i].RewardIcons.Length];
                                    for (int j = 0; j < rewardObjectPrefabs[i].RewardIcons.Length; j++)//assign the variables of the new object to match the prefab. Since constructors dont exist.
                                    {
                                        tempRewardObject.RewardIcons[j] = new StarRewardObject.RewardGraphics(rewardObjectPrefabs[i].RewardIcons[j]);
                                    }
                                    tempRewardObject.particleColor = rewardObjectPrefabs[i].particleColor;
                                    tempRewardObject.tappedParticles.startColor = rewardObjectPrefabs[i].tappedParticles.startColor;
									// apply modified gradient to particle system, the particle systems must be set up as white, so a modifier (also white) will be applied to create
									// a minimum and maximum gradient of white to black,
									ParticleSystem.ColorOverLifetimeModule col = tempRewardObject.tappedParticles.colorOverLifetime;
									col.color = GenerateGradient(i, -1);
									for (int y = 0; y < tempRewardObject.tappedParticles.transform.childCount; y++)
									{
										tempRewardObject.tappedParticles.transform.GetChild(y).GetComponent<ParticleSystem>().startColor = rewardObjectPrefabs[i].tappedParticles.transform.GetChild(y).GetComponent<ParticleSystem>().startColor;
										ParticleSystem.ColorOverLifetimeModule col1 = tempRewardObject.tappedParticles.transform.GetChild(y).GetComponent<ParticleSystem>().colorOverLifetime;
										col1.color = GenerateGradient(i, y);
									}

                                  
                                    rewardObjects.Add(tempRewardObject);
                                    if (x == 0)
                                    {
                                        rewardObjects[rewardObjects.Count - 1].Initialize(division + extra, gtGameManager.instance.currencyTypes[i], npcIndex);
                                    }

                                    else
                                    {
                                        rewardObjects[rewardObjects.Count - 1].Initialize(division, gtGameManager.instance.currencyTypes[i], npcIndex);
                                    }

                                    if (rewardObjects.Count > maximumRewardsOnScreen)
                                    {
                                        for (int y = 0; y < rewardObjects.Count - maximumRewardsOnScreen; y++)
                                        {   
                                            rewardObjects[y].MaxQuickTrigger();
                                        }
                                    }
                                }
                            }
                            else if (rewardType != gtHelpers.Hash("project"))
                            {
                                GameObject temp = StarGameManager.Instance.GetComponent<StarObjectPool>().GetObjectFromObjectPool(rewardObjectPrefabs[i].gameObject.GetComponent<StarRewardObject>(), "Doobers").gameObject;
                                temp.transform.position = position;
                                StarRewardObject tempRewardObject = temp.GetComponent<StarRewardObject>();
                                temp.name = rewardObjectPrefabs[i].name;
                                tempRewardObject.RewardIcons = new StarRewardObject.RewardGraphics[rewardObjectPrefabs[i].RewardIcons.Length];
                                for (int j = 0; j < rewardObjectPrefabs[i].RewardIcons.Length; j++)//assign the variables of the new object to match the prefab. Since constructors dont exist.
                                {
                                    tempRewardObject.RewardIcons[j] = new StarRewardObject.RewardGraphics(rewardObjectPrefabs[i].RewardIcons[j]);
                                }
                                tempRewardObject.particleColor = rewardObjectPrefabs[i].particleColor;
                                tempRewardObject.tappedParticles.startColor = rewardObjectPrefabs[i].tappedParticles.startColor;

								// apply modified gradient to particle system, the particle systems must be set up as white, so a modifier (also white) will be applied to create
								// a minimum and maximum gradient of white to black,
								ParticleSystem.ColorOverLifetimeModule col = tempRewardObject.tappedParticles.colorOverLifetime;
								col.color = GenerateGradient(i, -1);
								for (int y = 0; y < tempRewardObject.tappedParticles.transform.childCount; y++)
								{
									tempRewardObject.tappedParticles.transform.GetChild(y).GetComponent<ParticleSystem>().startColor = rewardObjectPrefabs[i].tappedParticles.transform.GetChild(y).GetComponent<ParticleSystem>().startColor;
									ParticleSystem.ColorOverLifetimeModule col1 = tempRewardObject.tappedParticles.transform.GetChild(y).GetComponent<ParticleSystem>().colorOverLifetime;
									col1.color = GenerateGradient(i, y);
								}

                                rewardObjects.Add(tempRewardObject);
                                rewardObjects[rewardObjects.Count - 1].Initialize(amount, gtGameManager.instance.currencyTypes[i], npcIndex); //just one prefab
                                if (rewardObjects.Count > maximumRewardsOnScreen)
                                {
                                    for (int y = 0; y < rewardObjects.Count - maximumRewardsOnScreen; y++)
                                    {
                                        rewardObjects[y].MaxQuickTrigger();
                                    }
                                }
                            }
                        }
					
					}
					else
					{
						gtLogger.LogError("managers", "Trying to generate a reward for \"" + gtGameManager.instance.currencyTypes[i] + "\" without a prefab defined for it in the reward manager.");
					}


					return;//we found our currency, we dont need to keep looking
				}
			}
		}

		//pause or resume the auto trigger of all rewards
		public void PauseRewardAutotrigger(bool set_paused)
		{
			foreach (StarRewardObject star in rewardObjects)
			{
				star.PauseAutoTrigger(set_paused);
			}
		}

		//Triggers all rewards, and applies their values.
		public void TriggerAllRewards()
		{
			for (int i = rewardObjects.Count - 1; i >= 0; i--)
			{
				if (rewardObjects[i] != null)
				{
					rewardObjects[i].Trigger();
				}
				else //the reward was destroyed before being triggered.
				{
					rewardObjects.RemoveAt(i);
				}
			}
		}

		//remove a reward from the list if it has been auto triggered
		public void RemoveRewardObject(StarRewardObject rewardObject)
		{
			if (rewardObjects.Contains(rewardObject))
			{
				rewardObjects.Remove(rewardObject);
			}
		}

		//generates Gradient for Particle system
		private ParticleSystem.MinMaxGradient GenerateGradient(int prefabIndex, int particleIndex)
		{
			Gradient gradient = new Gradient();
			GradientColorKey[] colorKeys;
			GradientAlphaKey[] alphaKeys;

			if (particleIndex == -1)
			{
				// to change rewards, change the rewardObjectPrefabs color to match the reward, then add the color keys to the new gradient.
				colorKeys = new GradientColorKey[5];
				colorKeys[0].color = Color.black;
				colorKeys[0].time = 0;
				colorKeys[1].color = Color.white;
				colorKeys[1].time = 0.069f;
				colorKeys[2].color = Color.white;
				colorKeys[2].time = 0.213f;
				colorKeys[3].color = rewardObjectPrefabs[prefabIndex].particleColor;
				colorKeys[3].time = 0.565f;
				colorKeys[4].color = Color.black;
				colorKeys[4].time = 1;

				alphaKeys = new GradientAlphaKey[2];
				alphaKeys[0].alpha = 1f;
				alphaKeys[0].time = 0;
				alphaKeys[1].alpha = 1f;
				alphaKeys[1].time = 1;
				gradient.SetKeys(colorKeys, alphaKeys);

			}

			//pad
			else if (particleIndex == 0)
			{
				colorKeys = new GradientColorKey[5];
				colorKeys[0].color = Color.black;
				colorKeys[0].time = 0;
				colorKeys[1].color = Color.white;
				colorKeys[1].time = 0.069f;
				colorKeys[2].color = Color.white;
				colorKeys[2].time = 0.162f;
				colorKeys[3].color = Color.gray;
				colorKeys[3].time = 0.198f;
				colorKeys[4].color = Color.black;
				colorKeys[4].time = 1;


				alphaKeys = new GradientAlphaKey[2];
				alphaKeys[0].alpha = 1f;
				alphaKeys[0].time = 0;
				alphaKeys[1].alpha = 1f;
				alphaKeys[1].time = 1;
				gradient.SetKeys(colorKeys, alphaKeys);
			}

			else if (particleIndex == 1)
			{
				colorKeys = new GradientColorKey[4];
				colorKeys[0].color = Color.black;
				colorKeys[0].time = 0;
				colorKeys[1].color = Color.white;
				colorKeys[1].time = 0.069f;
				colorKeys[2].color = Color.white;
				colorKeys[2].time = 0.213f;
				colorKeys[3].color = Color.black;
				colorKeys[3].time = 1;
				
				alphaKeys = new GradientAlphaKey[2];
				alphaKeys[0].alpha = 1f;
				alphaKeys[0].time = 0;
				alphaKeys[1].alpha = 1f;
				alphaKeys[1].time = 1;

				gradient.SetKeys(colorKeys, alphaKeys);
			}
			ParticleSystem.MinMaxGradient grad = new ParticleSystem.MinMaxGradient(gradient);

			return grad;
		}
		
		//initialize the pool on beginning of app so its not created on demand, which has lag.
		public void initRewardPool()
		{
			for (int i = 0; i < maximumRewardsOnScreen + 1; i++)
			{
				StarGameManager.Instance.GetComponent<StarObjectPool>().AllocateObjectForObjectPool(rewardObjectPrefabs[0].gameObject.GetComponent<StarRewardObject>(), "Doobers");
			}
		}
	}
}
