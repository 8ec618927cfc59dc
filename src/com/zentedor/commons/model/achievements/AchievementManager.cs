/*
 * Tracks achievement progress for regular achievements, which come in tiers with rewards the
 * player claims, and for social achievements, which are reported to an outside service. Game
 * events such as OnClick call AddValue and AddSocialValue with a property type. AddValue grows the
 * current tier's value; once it turns active, it notifies listeners, saves, queues the reward, and
 * swaps in the next tier id, carrying over the total. Init must run before anything else, since
 * every table is created there and the loader is handed this manager to fill them. Unclaimed
 * rewards stay in memory until ClaimAchievementReward takes them. Pausing makes AddValue,
 * AddSocialValue and Update return early.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.garlator;
using com.garlator.social.services;

namespace com.zentedor.commons.model.achievements
{		
	public class AchievementManager : MonoBehaviour, IGameManager, ISocialServices, IPausable 
	{

		public const string ACTIVE_IF_GREATER_THAN = ">";	
		public const string ACTIVE_IF_LESS_THAN = "<";
		public const string ACTIVE_IF_EQUALS_TO = "==";
	
		/// <summary>
		/// Created in Init and null before it; the null-guarded calls below then skip saving and
		/// tier lookups.
		/// </summary>
		private AchievementLoader achievementLoader;
		/// <summary>
		/// Holds the tier being counted for each type; AddValue swaps the entry when that tier
		/// unlocks, and a type missing here ignores all AddValue calls.
		/// </summary>
		private Dictionary<AchievementProperty.AchievementPropertyType, AchievementProperty> achievementsPropertiesByType;
		/// <summary>
		/// Tier ids per type, in the order DefinePropertyID received them; AddValue only advances
		/// when index 0 is the id of the tier in achievementsPropertiesByType.
		/// </summary>
		private Dictionary<AchievementProperty.AchievementPropertyType, List<int>> achievementsIdsByType;
		/// <summary>
		/// Unlocked tiers whose reward is still unclaimed, oldest first within each type; kept in
		/// memory only.
		/// </summary>
		private Dictionary<AchievementProperty.AchievementPropertyType, List<AchievementProperty>> unclaimedRewards;
		/// <summary>
		/// Social achievements whose report failed or is pending; no duplicates and never written
		/// to disk here.
		/// </summary>
		private List<AchievementProperty> socialUnclaimedRewards;
		/// <summary>
		/// Listeners are notified in the order they were added.
		/// </summary>
		private List<IAchievementListener> listeners;		
		
		//Just for a reference
		//HUD reference will be shown in HUDLayer in Game Scene.
		public AchievementHUD achievementHUDScript;

		/// <summary>
		/// Set and cleared only through the IPausable callbacks near the end of the class.
		/// </summary>
		private bool paused = false;
		
		/// <summary>
		/// One social achievement per type; an entry is removed once a report result comes back, so
		/// later social increments for that type do nothing.
		/// </summary>
		private Dictionary<AchievementProperty.AchievementPropertyType, AchievementProperty> socialAchievementsPropertiesByType;

		public AchievementManager() 
		{	
		
		}
		
		/// <summary>
		/// Tables are created before the loader runs because the loader receives this instance. The
		/// HUD is set up last so it sees the loaded data.
		/// </summary>
		public void Init() 
		{
			achievementsPropertiesByType = new Dictionary<AchievementProperty.AchievementPropertyType, AchievementProperty>();
			socialAchievementsPropertiesByType = new Dictionary<AchievementProperty.AchievementPropertyType, AchievementProperty>();
			achievementsIdsByType = new Dictionary<AchievementProperty.AchievementPropertyType, List<int>>();
			listeners = new List<IAchievementListener>();
			unclaimedRewards = new Dictionary<AchievementProperty.AchievementPropertyType, List<AchievementProperty>>();
			socialUnclaimedRewards = new List<AchievementProperty>();
			
			achievementLoader = new AchievementLoader();
			achievementLoader.LoadAchievements(this);
			achievementLoader.LoadSocialAchievements(this);

			// The HUD is optional; without it the display methods below do nothing.
			if(achievementHUDScript != null)
			{
				achievementHUDScript.AchievementManagerScript = this;
				achievementHUDScript.Init();
			}
		}

		/// <summary>
		/// Waits for some seconds before attempting to post unclaimed socials.
		/// </summary>
		private IEnumerator WaitAndUpdateSocialAchievements()
		{
			// WaitForSeconds uses scaled time, so the delay stretches when Time.timeScale is
			// lowered, and it never ends while timeScale is zero.
			yield return new WaitForSeconds(25);

			Debug.Log("Posting unclaimed social achievements");

			if(socialUnclaimedRewards != null && socialUnclaimedRewards.Count > 0)
			{
				foreach(AchievementProperty theSocialAchievement in socialUnclaimedRewards)
				{
					BroadCastSocialAchievementUnlocked(theSocialAchievement);				
				}					
			}
		}

		/// <summary>
		/// Unity calls this every frame, so while any reward stays unclaimed the listeners get
		/// OnRewardUnclaimed every frame, not once.
		/// </summary>
		void Update ()
		{
			if(paused)return;

			CheckForUncliamedRewards ();
		}

		private void CheckForUncliamedRewards ()
		{
			if(unclaimedRewards != null && unclaimedRewards.Count > 0)
			{
				foreach(IAchievementListener listener in listeners)
				{
					listener.OnRewardUnclaimed();
				}				
			}
		}
		
		private void CheckForSocialUncliamedRewards ()
		{
			if(socialUnclaimedRewards != null && socialUnclaimedRewards.Count > 0)
			{
			}
		}
		
		/// <summary>
		/// Sets the currency text before showing the list so the list opens with a current value.
		/// </summary>
		public void ShowAchievements (double currencyValue)
		{
			if(achievementHUDScript != null)
			{
				achievementHUDScript.SetCurrencyText(currencyValue);
				achievementHUDScript.ShowAchievementList();				
			}
		}
		
		public void UpdateCurrencyValue (double currencyValue)
		{
			if(achievementHUDScript != null)
			{
				achievementHUDScript.SetCurrencyText(currencyValue);
			}
		}

		/// <summary>
		/// Adds one increment to the current tier of a type and unlocks at most one tier per call.
		/// Example: ids [5,6], tier 5 active after its value reaches 105; tier 5 is saved and
		/// queued, tier 6 is loaded and starts at 105. If that carried value already satisfies tier
		/// 6, it unlocks on the next call, not this one.
		/// </summary>
		public void AddValue(AchievementProperty.AchievementPropertyType keyType, double valueToAdd)
		{
			// Increments that arrive while paused are dropped, not deferred.
			if(paused)return;
			
			AchievementProperty achievementAtHand = null;
			achievementsPropertiesByType.TryGetValue(keyType, out achievementAtHand);
			
			if (achievementAtHand != null)
			{
				// The type's entry may be an all-unlocked marker; counting stops for that type.
				if(achievementAtHand.IsAllUnlocked())
				{
					return;
				}
				
				//Add this value in currentvalue
				achievementAtHand.AchievementCurrentValue += valueToAdd;

				// Listeners hear of the unlock before it is saved and before the tier is replaced.
				if (achievementAtHand.isActive()) 
				{
					//IMPORTANT: Unlock the achievement , Inform Listeners 
					foreach(IAchievementListener listener in listeners)
					{					
						listener.OnAchievementUnlocked(achievementAtHand);
					}

					if(achievementLoader != null)
					{
						achievementLoader.SaveAchievement(achievementAtHand);
					}

					//"add to unclaimed list" if the achievement is not already claimed
					AddToUnclaimed(achievementAtHand);					
									
					//CACHE current value.
					double cachedCurrentValue = achievementAtHand.AchievementCurrentValue;
					
					//Remove it from storage					
					achievementsPropertiesByType.Remove(keyType);

					//Get Next achievement relative to this one and set it as current achievement accordingly
					List<int> idsOfTheSameType = null;					
					// Stays -1 when the id list is missing, empty, or headed by another id. In
					// that case achievementAtHand still refers to the unlocked tier, and it is put
					// back under its type below.
					int nextAchievementId = -1;
					
					if(achievementsIdsByType.TryGetValue(keyType, out idsOfTheSameType) && idsOfTheSameType != null  && idsOfTheSameType.Count > 0)
					{
						//First is the current one we just unlocked. remove it
						if(idsOfTheSameType[0] == achievementAtHand.AchievementId)
						{
							// Removing the head keeps the invariant that index 0 is the tier now
							// being counted.
							idsOfTheSameType.RemoveAt(0);
							
							//list must have at least 1 more element else there is no new achievement
							if(idsOfTheSameType.Count > 0)
							{
								nextAchievementId = idsOfTheSameType[0];
							}
						}
					}

					// Ids of 0 or below count as no next tier.
					if(nextAchievementId > 0)
					{
						if(achievementLoader != null)
						{
							// If the loader returns null, the type stays out of the table and
							// later AddValue calls for it do nothing.
							achievementAtHand = achievementLoader.GetAchievementById(nextAchievementId);
						}
					}

					//Block may be null as result above so verify it first
					if(achievementAtHand != null)
					{
						DefineProperty(achievementAtHand);
						
						// The next entry may be a marker meaning every tier of this type is done.
						// The marker is stored without carrying over the value, and the whole set
						// is then checked.
						if(achievementAtHand.IsAllUnlocked())	
						{
							//yes all achievements of this type is unlocked.						
							foreach(IAchievementListener listener in listeners)
							{						
								listener.OnAllAchievementOfTypeUnlocked(keyType);
							}

							CheckForAllAchievementCompleted();														
						}
						else
						{
							//now current value is the left over from the previous
							achievementAtHand.AchievementCurrentValue = cachedCurrentValue;
						}
					}

					if(achievementLoader != null)
					{
						// Counted once per unlock, including one that moves the type onto its
						// all-unlocked marker.
						achievementLoader.TotalAchievementsUnlocked ++;
					}
				}
			}
		}

		/// <summary>
		/// Social entries have no tiers and are not saved here. Nothing in this class sets
		/// Unlocked, so once active, each later call broadcasts again until a report callback
		/// removes the type.
		/// </summary>
		public void AddSocialValue(AchievementProperty.AchievementPropertyType keyType, double valueToAdd)
		{			
			if(paused)return;
			
			AchievementProperty achievementAtHand = null;
			socialAchievementsPropertiesByType.TryGetValue(keyType, out achievementAtHand);
			
			if (achievementAtHand != null)
			{
				if(achievementAtHand.Unlocked)
				{
					return;
				}
				
				//Add this value in currentvalue
				achievementAtHand.AchievementCurrentValue += valueToAdd;
				
				if (achievementAtHand.isActive()) 
				{						
					Debug.Log("SOCIAL Achievement Unlocked");
					
					BroadCastSocialAchievementUnlocked(achievementAtHand);					
				}
			}
		}

		/// <summary>
		/// Overwrites instead of adding, and is not blocked by pause; OnRestartGame uses it to zero
		/// the social HEROES count.
		/// </summary>
		public void SetSocialValue(AchievementProperty.AchievementPropertyType keyType, double valueToSet)
		{						
			AchievementProperty achievementAtHand = null;
			socialAchievementsPropertiesByType.TryGetValue(keyType, out achievementAtHand);
			
			if (achievementAtHand != null)
			{
				if(achievementAtHand.Unlocked)
				{
					return;
				}
				
				achievementAtHand.AchievementCurrentValue = valueToSet;
			}
		}

		/// <summary>
		/// Broadcasts to views.
		/// 
		/// </summary>
		/// <param name="theSocialAchievement">The social achievement.</param>
		private void BroadCastSocialAchievementUnlocked (AchievementProperty theSocialAchievement)
		{
			foreach(IAchievementListener listener in listeners)
			{					
				listener.OnSocialAchievementUnlocked(theSocialAchievement);
			}
		}

		/// <summary>
		/// Taking the type out stops further AddSocialValue broadcasts and excludes the entry from
		/// SaveAchievements.
		/// </summary>
		private void RemoveSocialValue (AchievementProperty socialAchievement)
		{
			if(socialAchievement != null && socialAchievementsPropertiesByType.ContainsKey(socialAchievement.AchievementType))
			{
				socialAchievementsPropertiesByType.Remove(socialAchievement.AchievementType);							
			}
		}

		/// <summary>
		/// Failure path: the entry is saved with RewardClaimed false, dropped from the table and
		/// queued in socialUnclaimedRewards. A second callback for the same id finds nothing.
		/// </summary>
		private void MarkSocialAchievementAsUnclaimed (int socialAchievementId)
		{					
			AchievementProperty theSocialAchievement = FindSocialAchievement(socialAchievementId);

			if(theSocialAchievement != null)
			{
				SaveSocialAchievement(theSocialAchievement, false);			
			}
		}
	
		/// <summary>
		/// Success path: SaveSocialAchievement adds the entry to the unclaimed list, so the removal
		/// below must come after it to leave the list without that entry.
		/// </summary>
		private void MarkSocialAchievementAsClaimed (int socialAchievementId)
		{		
			AchievementProperty theSocialAchievement = FindSocialAchievement(socialAchievementId);

			if(theSocialAchievement != null)
			{
				SaveSocialAchievement(theSocialAchievement, true);
				//remove this instance of socialachievement too
				RemoveSocialValue(theSocialAchievement);
				// The RemoveSocialValue call just before this has no effect, because
				// SaveSocialAchievement already removed the type.
				RemoveFromSocialUnclaimedList(theSocialAchievement);				
			}
		}

		
		/// <summary>
		/// Triggers internally and saves a new uncliamed social achievement
		/// </summary>
		/// <param name="socialAchievement">Social achievement.</param>
		/// <param name="rewardClaimed">Reward claimed.</param>
		private void SaveSocialAchievement (AchievementProperty socialAchievement, bool rewardClaimed)
		{
			if(achievementLoader != null)
			{
				socialAchievement.RewardClaimed = rewardClaimed;
				
				achievementLoader.SaveSocialAchievement(socialAchievement);

				//remove this instance of socialachievement too
				RemoveSocialValue(socialAchievement);						
				
				//lets also add it into unclaimed list (this is MEMORY only list it is not stored to disk)				
				AddToSocialUnclaimedList(socialAchievement);							
			}
		}
		
		public void AddToSocialUnclaimedList(AchievementProperty theAchievement)
		{
			// Adding an entry that is already present has no effect.
			if(socialUnclaimedRewards != null && !socialUnclaimedRewards.Contains(theAchievement))
			{
				socialUnclaimedRewards.Add(theAchievement);
			}
		}
		
		public void RemoveFromSocialUnclaimedList(AchievementProperty theAchievement)
		{
			if(socialUnclaimedRewards != null && socialUnclaimedRewards.Contains(theAchievement))
			{
				socialUnclaimedRewards.Remove(theAchievement);
			}
		}

		/// <summary>
		/// Scans a copy of the values linearly and returns the first matching id, or null if none
		/// is found or the type was already removed.
		/// </summary>
		private AchievementProperty FindSocialAchievement(int socialAchievementId)
		{
			List<AchievementProperty> allSocialAchievements = new List<AchievementProperty>(socialAchievementsPropertiesByType.Values);
			
			bool foundIt = false;
			AchievementProperty theOutputAchievement = null;
			for(int i = 0; i < allSocialAchievements.Count && !foundIt; i++)
			{
				if(allSocialAchievements[i].SocialAchievementId == socialAchievementId)
				{
					foundIt = true;
					theOutputAchievement = allSocialAchievements[i];
				}
			}

			return theOutputAchievement;
		}

		/// <summary>
		/// The first definition for a type wins; later ones are silently ignored.
		/// </summary>
		public void DefineProperty(AchievementProperty newProperty) 
		{
			if (!achievementsPropertiesByType.ContainsKey(newProperty.AchievementType)) 
			{
				achievementsPropertiesByType.Add(newProperty.AchievementType, newProperty);
			}
		}
		
		public void DefineSocialProperty(AchievementProperty newProperty) 
		{
			if (!socialAchievementsPropertiesByType.ContainsKey(newProperty.AchievementType)) 
			{
				socialAchievementsPropertiesByType.Add(newProperty.AchievementType, newProperty);
			}
		}

		/// <summary>
		/// Calling order sets tier order: the first id for a type creates its list, and later ones
		/// append.
		/// </summary>
		public void DefinePropertyID(AchievementProperty.AchievementPropertyType achievementType,int achievementID)
		{
			List<int> list = null;
			
			achievementsIdsByType.TryGetValue(achievementType, out list);
			
			if(list != null && list.Count > 0)
			{
				list.Add(achievementID);
			}
			else
			{
				list = new List<int>();
				list.Add(achievementID);
				achievementsIdsByType.Add(achievementType, list);
			}
		}
		
		/// <summary>
		/// Goes through AddToUnclaimed, so a reward restored here can be claimed like one unlocked
		/// this session.
		/// </summary>
		public void DefineUncliamed(AchievementProperty newProperty) 
		{
			//"add to unclaimed list" if the achievement is not already claimed
			AddToUnclaimed(newProperty);
		}
		
		/// <summary>
		/// Null is ignored and duplicates are not checked, so a listener added twice is notified
		/// twice.
		/// </summary>
		public void AddAchievementListener(IAchievementListener theListener)
		{
			if(theListener != null)
			{
				if (listeners == null) 
				{
					listeners = new List<IAchievementListener> ();
				}
				
				listeners.Add (theListener);
			}	
		}

		//This should be done regularly.
		public void SaveAchievements()
		{
			// Saves only the tier now held for each type; replaced tiers were saved when they
			// unlocked or were claimed. This part needs Init to have set the loader.
			if(achievementsPropertiesByType != null && achievementsPropertiesByType.Count > 0)
			{	
				foreach(AchievementProperty.AchievementPropertyType achivementType in achievementsPropertiesByType.Keys)
				{					
					AchievementProperty theSavableAchievement = null;					
					
					if(achievementsPropertiesByType.TryGetValue(achivementType, out theSavableAchievement))
					{
						if(theSavableAchievement != null)
						{
									achievementLoader.SaveAchievement(theSavableAchievement);
						}
					}					
				}
			}

			// Saves each social entry still waiting for a report.
			if(socialAchievementsPropertiesByType != null && socialAchievementsPropertiesByType.Count > 0)
			{	
				foreach(AchievementProperty.AchievementPropertyType achivementType in socialAchievementsPropertiesByType.Keys)
				{					
					AchievementProperty theSavableAchievement = null;					
					
					if(socialAchievementsPropertiesByType.TryGetValue(achivementType, out theSavableAchievement))
					{
						if(theSavableAchievement != null)
						{
								achievementLoader.SaveSocialAchievement(theSavableAchievement);
						}
					}					
				}
			}
		}

		/// <summary>
		/// Returns true and notifies OnAllAchievementsUnlocked when every stored entry is an
		/// all-unlocked marker. An empty table also counts as complete.
		/// </summary>
		public bool CheckForAllAchievementCompleted()
		{
			//check all propertythye
			bool allCompleted = true;

			if(achievementsPropertiesByType != null && achievementsPropertiesByType.Count > 0)
			{	
				foreach(AchievementProperty.AchievementPropertyType achivementType in achievementsPropertiesByType.Keys)
				{					
					AchievementProperty achivementProperty = null;					
					
					if(achievementsPropertiesByType.TryGetValue(achivementType, out achivementProperty))
					{
						if(achivementProperty != null)
						{
							allCompleted = allCompleted && achivementProperty.IsAllUnlocked();
							
							if(!allCompleted)
							{
								// Stops at the first type with locked tiers; listeners are then
								// not told.
								break;
							}
						}
					}					
				}
			}

			if(allCompleted && listeners != null)
			{	
				foreach(IAchievementListener listener in listeners)
				{						
					listener.OnAllAchievementsUnlocked();
				}
			}

			return allCompleted;
		}

		/// <summary>
		/// Returns one entry per type, namely the tier being counted or its marker, in dictionary
		/// enumeration order.
		/// </summary>
		public List<AchievementProperty> GetFirstAchievementOfEachType()
		{
			List<AchievementProperty> propertyList = new List<AchievementProperty>();
			if(achievementsPropertiesByType != null && achievementsPropertiesByType.Count > 0)
			{	
				foreach(AchievementProperty.AchievementPropertyType achivementType in achievementsPropertiesByType.Keys)
				{					
					AchievementProperty achivementProperty = null;					
					
					if(achievementsPropertiesByType.TryGetValue(achivementType, out achivementProperty))
					{
						if(achivementProperty != null)
						{
							propertyList.Add(achivementProperty);
						}
					}					
				}
			}

			return propertyList;
		}
		
		public int GetAchievementCount()
		{
			int returnValue = 0;
			
			if(achievementLoader != null)
			{
				returnValue = achievementLoader.TotalAchievements;
			}
			
			return returnValue;
		}
		
		public int GetAchievementUnlockedCount()
		{
			int returnValue = 0;
			
			if(achievementLoader != null)
			{
				returnValue = achievementLoader.TotalAchievementsUnlocked;
			}
			
			return returnValue;
		}
		
		public int GetAchievementCount(AchievementProperty.AchievementPropertyType theType)
		{
			int returnValue = 0;
			
			if(achievementLoader != null)
			{
				returnValue = achievementLoader.GetAchievementCount(theType);
			}
			
			return returnValue;
		}

		/// <summary>
		/// Counts ids still queued for the type, including the current tier at index 0. Example:
		/// ids [3,4,5] give 3, and after tier 3 unlocks they give 2. Unknown types give 0.
		/// </summary>
		public int GetAchievementLockedCount(AchievementProperty.AchievementPropertyType theType)
		{
			int returnValue = 0;
			
			if(achievementsIdsByType != null)
			{
				List<int> idsOfTheSameType = null;	
				
				if(achievementsIdsByType.TryGetValue(theType, out idsOfTheSameType))
				{
					returnValue = idsOfTheSameType.Count;
				}
			}
			
			return returnValue;
		}
		
		//Check, add it to list
		private void AddToUnclaimed (AchievementProperty theAchievementProperty)
		{
			if(unclaimedRewards != null)
			{
				List<AchievementProperty> unclaimedRewardList = null;				
				
				if(unclaimedRewards.TryGetValue(theAchievementProperty.AchievementType, out unclaimedRewardList))
				{
					if(unclaimedRewardList != null)
					{
						unclaimedRewardList.Add(theAchievementProperty);							
					}
				}
				else
				{
					unclaimedRewardList = new List<AchievementProperty>();
					unclaimedRewardList.Add(theAchievementProperty);							
					
					unclaimedRewards.Add(theAchievementProperty.AchievementType, unclaimedRewardList);
				}
			}			
		}
		
		//called from gui on request.
		public double ClaimAchievementReward(AchievementProperty.AchievementPropertyType theAchievementType)
		{
			double rewardValue = 0;			
			
			if(unclaimedRewards != null)
			{
				List<AchievementProperty> unclaimedRewardList = null;				
				
				//Grab dat item
				if(unclaimedRewards.TryGetValue(theAchievementType, out unclaimedRewardList) && unclaimedRewardList != null && unclaimedRewardList.Count > 0)
				{
					rewardValue = unclaimedRewardList[0].AchievementReward;
					unclaimedRewardList[0].RewardClaimed = true;
					
					// Saved with RewardClaimed set before leaving memory; unlike AddValue, this
					// line does not check that the loader exists.
					achievementLoader.SaveAchievement(unclaimedRewardList[0]);
					
					unclaimedRewardList.RemoveAt(0);
					
					//Update dictionary
					if(unclaimedRewardList.Count == 0)
					{
						// Dropping empty lists keeps unclaimedRewards.Count equal to the number of
						// types with pending rewards, which is what stops Update's per-frame
						// notice.
						unclaimedRewards.Remove(theAchievementType);
					}
					
					if(listeners != null)
					{
						foreach(IAchievementListener listener in listeners)
						{						
							listener.OnRewardClaimed(rewardValue);
						}
					}
				}
			}
			
			return rewardValue;
		}
		
		public bool HasUnclaimedReward (AchievementProperty.AchievementPropertyType theAchievementType)
		{
			bool hasReward = false;
			
			if(unclaimedRewards != null)
			{
				List<AchievementProperty> unclaimedRewardList = null;				
				
				//Grab dat item
				if(unclaimedRewards.TryGetValue(theAchievementType, out unclaimedRewardList)  && unclaimedRewardList != null && unclaimedRewardList.Count > 0)
				{
					hasReward = true;							
				}
			}
				
			return hasReward;
		}
		
		public bool HasAchievementOfTheType (AchievementProperty.AchievementPropertyType theAchievementType)
		{
			bool hasAchievement = false;
			
			if(achievementsPropertiesByType != null)
			{
				hasAchievement = achievementsPropertiesByType.ContainsKey(theAchievementType);				
			}
			
			return hasAchievement;
		}

		public AchievementProperty GetAchievementOfTheType (AchievementProperty.AchievementPropertyType theAchievementType)
		{
			AchievementProperty theAchievement = null;
			
			if(achievementsPropertiesByType != null)
			{
				achievementsPropertiesByType.TryGetValue(theAchievementType, out theAchievement);				
			}
			
			return theAchievement;
		}
		
		public bool HasSocialAchievementOfTheType (AchievementProperty.AchievementPropertyType theAchievementType)
		{
			bool hasAchievement = false;
			
			if(socialAchievementsPropertiesByType != null)
			{
				hasAchievement = socialAchievementsPropertiesByType.ContainsKey(theAchievementType);				
			}
			
			return hasAchievement;
		}

		//Interface for AchievementManager
		//AchievementManager is certainly not EventDispatcherView but it acts closely like ones + IPausible compatibiliy.
		public void OnPauseGame()
		{
			// Only AddValue, AddSocialValue and Update check this flag; claims, saves and
			// SetSocialValue still run.
			paused = true;			
		}
		
		public void OnResumeGame()
		{
			paused = false;
		}

		public void OnCoinsSpawned(double value)
		{
			AddValue(AchievementProperty.AchievementPropertyType.GOLD, value);				
		}
		
		public void OnClick()
		{
			// A click advances both the regular and the social CLICKS entries.
			AddValue(AchievementProperty.AchievementPropertyType.CLICKS, 1);				
			AddSocialValue(AchievementProperty.AchievementPropertyType.CLICKS, 1);
		}
		
		public void OnEnemyKilled()
		{
			AddValue(AchievementProperty.AchievementPropertyType.ENEMY, 1);				
			AddSocialValue(AchievementProperty.AchievementPropertyType.ENEMY, 1);
		}
		
		public void OnStageBossKilled()
		{
			AddValue(AchievementProperty.AchievementPropertyType.BOSS, 1);				
			// A boss kill counts toward regular BOSS but social ENEMY.
			AddSocialValue(AchievementProperty.AchievementPropertyType.ENEMY, 1);
		}
		
		//Call each new stageIndex achieved. Leave the rest to the achievement manager
		public void OnStageCleared(int stageNumber)
		{
			//Greater Than Previous ?
			AchievementProperty achievementAtHand = null;
			
			// Stage progress is counted only when the stage number is above the current STAGE
			// value, and it grows by one whatever the jump. Example: value 4, stage 7 gives 5.
			achievementsPropertiesByType.TryGetValue(AchievementProperty.AchievementPropertyType.STAGE, out achievementAtHand);
			
			// Social STAGE is advanced only through this check, so it is skipped when there is no
			// regular STAGE entry.
			if(achievementAtHand != null && stageNumber > achievementAtHand.AchievementCurrentValue)
			{
				AddValue(AchievementProperty.AchievementPropertyType.STAGE, 1);	
				AddSocialValue(AchievementProperty.AchievementPropertyType.STAGE, 1);	
			}
		}
		
		public void OnRestartGame()
		{
			AddValue(AchievementProperty.AchievementPropertyType.RESTART, 1);				
			AddSocialValue(AchievementProperty.AchievementPropertyType.RESTART, 1);	
			
			// A restart resets social HEROES progress unless that achievement is already unlocked.
			SetSocialValue(AchievementProperty.AchievementPropertyType.HEROES, 0);
		}
		
		//called after a level up occured val is the amount of levels(1back in normal conditions)
		public void OnPlayerLevelUp(int value)
		{
			// The level count is added in one call, so a jump of several levels can still unlock
			// only one tier.
			AddValue(AchievementProperty.AchievementPropertyType.PLAYER, value);				
		}
		
		//called after a level up occured val is the amount of levels(1back in normal conditions)
		public void OnMiniHeroeLevelUp(int value)
		{
			AddValue(AchievementProperty.AchievementPropertyType.HEROES, value);				
		}
		
		public void OnArtifactBuyed()
		{
			AddValue(AchievementProperty.AchievementPropertyType.RELICS, 1);	
			AddSocialValue(AchievementProperty.AchievementPropertyType.RELICS, 1);	
		}
		
		public void OnFairyCatched()
		{
			AddValue(AchievementProperty.AchievementPropertyType.FAIRY, 1);				
		}
		
		public void OnAmuletSpawned()
		{
			AddValue(AchievementProperty.AchievementPropertyType.AMULETS, 1);				
		}
		
		public void OnDiamondSpawned()
		{
			
		}
		
		public void OnCriticalHit()
		{
			
		}
		
		public void OnDailyDungeonBossKilled()
		{
			
		}
		
		public void OnMiniHeroeHired(int miniheroeID)
		{
			// Hiring only advances the social HEROES entry; regular HEROES grows through
			// OnMiniHeroeLevelUp.
			AddSocialValue(AchievementProperty.AchievementPropertyType.HEROES, 1d);	
		}
		
		public void OnPlayerSkillUsed()
		{
			AddValue(AchievementProperty.AchievementPropertyType.PLAYER_SKILL, 1);				
		}
		
		public void OnPlatinumCoinsSpawned()
		{
			
		}
		
		public void OnGameRestartCompleted()
		{
			
		}
		
		public void OnPlayerMegaHitSkillUsed()
		{
			AddValue(AchievementProperty.AchievementPropertyType.PLAYER_SKILL_MEGA_HIT, 1);				
		}
		
		public void OnPlayerClonSkillUsed()
		{
			AddValue(AchievementProperty.AchievementPropertyType.PLAYER_SKILL_CLON, 1);				
		}
		
		public void OnPlayerCriticalHitSkillUsed()
		{
			AddValue(AchievementProperty.AchievementPropertyType.PLAYER_SKILL_CRITICAL_HIT, 1);				
		}
		
		public void OnPlayerWarCrySkillUsed()
		{
			AddValue(AchievementProperty.AchievementPropertyType.PLAYER_SKILL_WAR_CRY, 1);				
		}
		
		public void OnPlayerRageSkillUsed()
		{
			AddValue(AchievementProperty.AchievementPropertyType.PLAYER_SKILL_RAGE, 1);				
		}
		
		public void OnMiniHeroeSkillUnlocked()
		{
			AddValue(AchievementProperty.AchievementPropertyType.HEROES_SKILL, 1);				
		}
		
		public void OnMegaShootFired()
		{
			AddValue(AchievementProperty.AchievementPropertyType.PLAYER_MEGA_SHOT, 1);				
		}
		
		public void OnWeaponUnlocked()
		{
			AddValue(AchievementProperty.AchievementPropertyType.HEROES_WEAPONS, 1);				
		}

		public void OnKillEnemyPerkUsed ()
		{
			AddValue(AchievementProperty.AchievementPropertyType.PERK_KILL_ENEMY, 1);
		}
		
		public void OnResetSkillsPerkUsed ()
		{
			AddValue(AchievementProperty.AchievementPropertyType.PERK_RESET_SKILL, 1);
		}
		
		/// <summary>
		/// Usefull for debugging purpose on real android devices.
		/// 
		/// </summary>
		/// <returns>The social achievements raw data.</returns>
		public string GetSocialAchievementsRawData ()
		{
			// One ToString line per social entry still held, or an empty string when there are
			// none.
			string returnValue = string.Empty;
			
			if(socialAchievementsPropertiesByType != null)
			{
				AchievementProperty achivementProperty = null;					
				
				//Grab dat item
				foreach(AchievementProperty.AchievementPropertyType achvimentType in socialAchievementsPropertiesByType.Keys)
				{
					socialAchievementsPropertiesByType.TryGetValue(achvimentType, out achivementProperty);
					
					if(achivementProperty != null)
					{
						returnValue = returnValue + achivementProperty.ToString() + "\n";
					}
				}
			}
			
			return returnValue;
		}

		#region ISocialServices implementation
		public void OnAchievementReportSuccess (int socialAchievementId)
		{					
			// The service reports by social id, so the entry must still be in the table for the
			// success to be saved.
			MarkSocialAchievementAsClaimed(socialAchievementId);
		}

		public void OnAchievementReportFailed (int socialAchievementId)
		{					
			// A failure also removes the entry from the table, so a retry can only come from
			// socialUnclaimedRewards.
			MarkSocialAchievementAsUnclaimed(socialAchievementId);
		}

		public void OnSavedGameLoadedFromCloud ()
		{
		}

		public void OnSavedGameOk ()
		{
		}

		public void OnSavedGameError ()
		{
		}		
		#endregion
	}
}
