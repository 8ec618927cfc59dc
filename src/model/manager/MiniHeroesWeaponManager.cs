/*
 * Keeps the scene's weapon components for mini heroes and drives hiring, levelling, saving and
 * showing them. Init hides and resets every weapon, then re-activates those the player has hired
 * that report unlocked, and registers this manager as their listener. Purchases go through
 * HireOrImproveWeapon. The IWeaponListener callbacks recompute the lowest unlocked level and ask
 * MiniHeroesManager to refresh damage. allDamageFactor follows that lowest level only while every
 * weapon is unlocked.
 */
namespace com.garlator.model.manager 
{
	using UnityEngine;
	using System;
	using System.Collections.Generic;
	using com.garlator.model.data;
	using com.garlator.model.miniheroe;
	using com.garlator.model.shop;
	using com.garlator.model.player;


	public class MiniHeroesWeaponManager : MonoBehaviour, IWeaponListener, IPausable 
	{

		/// <summary>
		/// Cached by the Instance getter; the `!instance` test is Unity's object check, so a
		/// destroyed manager also triggers a fresh scene search.
		/// </summary>
		private static MiniHeroesWeaponManager instance;

		public GameObject weaponContainer;
		public List<MiniHeroeWeapon> weaponScripts;
		private bool paused;
		private List<IMiniHeroesManager> listeners;

		public WeaponFullInfoPanel fullInfoPanel;
		public MiniHeroesWeaponShopScrolled weaponShop;
		public MiniHeroesShopScrolled heroesShop;

		public static int MAX_WEAPONS = 15;

		/// <summary>
		/// Reset to 0 by Init and afterwards copied from weaponMinimunLevel only while all weapons
		/// are unlocked; otherwise it keeps its last value.
		/// </summary>
		private double allDamageFactor;

		/// <summary>
		/// Lowest Level among unlocked weapons, or 0 when the list is empty or holds none unlocked.
		/// </summary>
		private int weaponMinimunLevel;

		public static MiniHeroesWeaponManager Instance 
		{
			get 
			{
				if(!instance)
				{
					instance = FindObjectOfType (typeof(MiniHeroesWeaponManager)) as MiniHeroesWeaponManager;
				}
				return instance;
			}
		}

		private void Start()
		{
		}

		public void Init()
		{
			paused = false;
			// Every weapon is deactivated first, so after Init only the hired and unlocked ones
			// are visible.
			for(int i = 0; i<weaponScripts.Count; i++)
			{
				weaponScripts[i].Init();
				weaponScripts[i].gameObject.SetActive(false);
			}

			allDamageFactor = 0;

			// Without a Player instance no weapon is reactivated and all stay hidden.
			if(Player.instance != null)
			{
				List<int> hiredWeapons = Player.instance.GetMiniHeroesHiredIds ();
				for(int i = 0; i<hiredWeapons.Count; i++)
				{
					CreateHiredMiniHeroeWeapon (hiredWeapons[i]);
				}
			}

			weaponMinimunLevel = 0;
			UpdateWeaponsMinLevel();

		}



		/// <summary>
		/// Restores a weapon from saved hire data without the first-time flag and marks it viewed,
		/// so it counts as already seen.
		/// </summary>
		private void CreateHiredMiniHeroeWeapon(int weaponId)
		{
			MiniHeroeWeapon weaponScript = GetAndRegisterMiniHeroeWeapon(weaponId);

			if(weaponScript != null && weaponScript.IsUnlocked())
			{
				UpdateAndActivateMiniHeroeWeapon(weaponId, weaponScript, false);
				weaponScript.WeaponViewed = true;
			}


		}

		/// <summary>
		/// Registers this manager only for unlocked weapons, but returns the weapon even when it is
		/// locked, or null when the id is not found.
		/// </summary>
		private MiniHeroeWeapon GetAndRegisterMiniHeroeWeapon(int weaponId)
		{
			MiniHeroeWeapon weaponScript = null;

			weaponScript = GetMiniHeroeWeapon(weaponId);

			if(weaponScript != null && weaponScript.IsUnlocked())
			{
				RegisterMiniHeroeWeapon(weaponScript);
			}

			return weaponScript;
		}



		public MiniHeroeWeapon GetMiniHeroeWeapon(int weaponId)
		{
			return GetMiniHeroeWeaponScript(weaponId);
		}

		

	


		/// <summary>
		/// Linear search that stops at the first entry with a matching weaponId; returns null for
		/// an unknown id or a null list.
		/// </summary>
		private MiniHeroeWeapon GetMiniHeroeWeaponScript(int weaponId)
		{
			MiniHeroeWeapon weaponToReturn = null;

			if(weaponScripts != null)
			{

				bool found = false;
				for(int i=0; i<weaponScripts.Count && !found; i++)
				{
					if(weaponScripts[i].weaponId == weaponId)
					{
						weaponToReturn = weaponScripts[i];
						found = true;
					}
				}
			}

			return weaponToReturn;
		}

		private void RegisterMiniHeroeWeapon(MiniHeroeWeapon weaponScript)
		{
			weaponScript.AddWeaponListener(this);
		}

		private void UpdateAndActivateMiniHeroeWeapon(int weaponId, MiniHeroeWeapon weaponScript, bool firstTime)
		{
			ActivateMiniHeroeWeapon(weaponScript, firstTime);
		}

		

	



		/// <summary>
		/// A dead weapon is shown but not unlocked again.
		/// </summary>
		private void ActivateMiniHeroeWeapon(MiniHeroeWeapon weaponScript, bool firstTime)
		{
			weaponScript.gameObject.SetActive(true);
			if(!weaponScript.IsDead())
				weaponScript.UnlockWeapon();

		}

		public void UpdatePrices(int multiplier)
		{
		}

		/// <summary>
		/// An unlocked weapon gains one level; any other id goes through the hire path.
		/// </summary>
		public void HireOrImproveWeapon(int weaponId)
		{
			if(IsWeaponUnlocked(weaponId))
			{
				UpgradeWeapon(weaponId);
			}
			else
			{
				HireWeapon(weaponId);
			}
		}

		/// <summary>
		/// Returns false for an id not in the list.
		/// </summary>
		private bool IsWeaponUnlocked(int weaponId)
		{
			bool isUnlocked = false;
			for(int i=0; i<weaponScripts.Count && !isUnlocked; i++)
			{
				if(weaponScripts[i].WeaponId == weaponId)
				{
					isUnlocked = weaponScripts[i].IsUnlocked();
				}
			}

			return isUnlocked;
		}
		/// <summary>
		/// Registration comes before activation, so events the weapon raises while unlocking can
		/// reach this manager.
		/// </summary>
		private void HireWeapon(int weaponId)
		{
			MiniHeroeWeapon weaponScript = GetMiniHeroeWeapon (weaponId);
			RegisterMiniHeroeWeapon(weaponScript);

			UpdateAndActivateWeapon(weaponId, weaponScript, true);

		}

		private void UpdateAndActivateWeapon(int weaponId, MiniHeroeWeapon weaponScript, bool firstTime)
		{
			ActivateMiniHeroeWeapon(weaponScript, firstTime);

		}
		/// <summary>
		/// An id with no weapon is ignored.
		/// </summary>
		private void UpgradeWeapon(int weaponId)
		{
			MiniHeroeWeapon weaponScript = GetMiniHeroeWeapon (weaponId);

			if(weaponScript != null)
			{
				weaponScript.LevelUp();
			}
		 
		}

		public bool CheckForHire()
		{
			return false;
		}

		public void RestartWeapons()
		{ 
			SaveWeapons ();
		}

		// Update is called once per frame
		private void Update () 
		{
			if(paused )
			{
				return;
			}

		}


		#region implemented abstract members of IPausable

		public void OnPauseGame ()
		{
			paused = true;
		}

		public void OnResumeGame ()
		{
			paused = false;
		}
		#endregion








		#region IWeaponListener implementation

	

		/// <summary>
		/// Both callbacks ignore weaponId and recompute over the whole list.
		/// </summary>
		public void OnWeaponActive (int weaponId)
		{
			// The minimum level comes first, so the damage sees the factor this event may change.
			UpdateWeaponsMinLevel();
			MiniHeroesManager.Instance.UpdateDamage();
		}

		public void OnWeaponLevelUp (int weaponId)
		{
			UpdateWeaponsMinLevel();
			MiniHeroesManager.Instance.UpdateDamage();
		}
		#endregion


		public int GetMiniHeroesWeaponCount()
		{
			if(weaponScripts != null)
			{
				return weaponScripts.Count;
			}
			return 0;
		}

		
		public int GetMiniHeroesUnlockedWeaponCount()
		{
			int result = 0;
			if(weaponScripts != null)
			{
				for(int i=0; i< weaponScripts.Count; i++)
				{
					if(weaponScripts[i] != null && weaponScripts[i].IsUnlocked())
					{
						result++;
					}
				}
			}
			return result;
		}


		/// <summary>
		/// A value set here lasts only until UpdateWeaponsMinLevel runs with every weapon unlocked.
		/// </summary>
		public double AllDamageFactor {
			get {
				return allDamageFactor;
			}
			set {
				allDamageFactor = value;
			}
		}

		/// <summary>
		/// Each weapon persists its own state; a null list saves nothing.
		/// </summary>
		public void SaveWeapons()
		{ 
			if(weaponScripts != null)
			{
				for(int i=0; i<weaponScripts.Count; i++)
				{
					weaponScripts[i].SaveWeapon ();
				}
			} 
		}



		/// <summary>
		/// The panel opens and the weapon is marked viewed only when both the weapon and the panel
		/// exist.
		/// </summary>
		public void ShowWeaponFullInformation(int weaponId)
		{
			MiniHeroeWeapon weaponScript = GetMiniHeroeWeapon (weaponId);
			MiniHeroe hero = MiniHeroesManager.Instance.GetMiniHeroe(weaponScript);

			if(weaponScript != null && fullInfoPanel != null)
			{
				fullInfoPanel.ShowInfoPanel(weaponScript, hero);
				weaponScript.WeaponViewed = true;
			}
		}


		/// <summary>
		/// Returns true for an empty list.
		/// </summary>
		public bool IsAllWeaponsUnlocked()
		{
			bool allUnlocked = true;
			for(int i=0; i<weaponScripts.Count ; i++)
			{
				allUnlocked = allUnlocked && weaponScripts[i].IsUnlocked();
			}

			return allUnlocked;
		}

		private bool IsAllAtMaxLevel()
		{
			bool allAtMaxLevel = true;
			for(int i=0; i<weaponScripts.Count ; i++)
			{
				allAtMaxLevel = allAtMaxLevel && weaponScripts[i].IsAtMaxLevel();
			}

			return allAtMaxLevel;
		}

		/// <summary>
		/// The seed comes from weapon 0 and the loop keeps smaller unlocked levels. With unlocked
		/// levels 4, 2 and 7 the result is 2, and allDamageFactor becomes 2. If weapon 0 is locked
		/// the seed stays 0, and the result stays 0 for non-negative levels. That case cannot reach
		/// allDamageFactor, because it is copied only when all are unlocked.
		/// </summary>
		public void UpdateWeaponsMinLevel()
		{

			weaponMinimunLevel = 0;
			if(weaponScripts != null)
			{
				int weaponCount = weaponScripts.Count;

				if(weaponCount >= 1)
				{
					if(weaponScripts[0].IsUnlocked())
					{
						weaponMinimunLevel = weaponScripts[0].Level;
					}

					for(int i=0; i< weaponScripts.Count ; i++)
					{

						if(weaponScripts[i].IsUnlocked() && weaponMinimunLevel > weaponScripts[i].Level)
						{
							weaponMinimunLevel = weaponScripts[i].Level;
						}
					}
				}


			}

			if(IsAllWeaponsUnlocked()) {

				allDamageFactor = weaponMinimunLevel;
			} 
		}



		/// <summary>
		/// Works on a shuffled copy so weaponScripts keeps its order. The first weapon below max
		/// level is hired or levelled and the shop shows its new icons. Returns null when every
		/// weapon, or an empty list, is at max level.
		/// </summary>
		public MiniHeroeWeapon UnlockAWeapon()
		{
			MiniHeroeWeapon weapon = null;
			MiniHeroeWeapon[] candidateWeapons = null;
				
			if(!IsAllAtMaxLevel())
			{
				candidateWeapons = new MiniHeroeWeapon[weaponScripts.Count];
				weaponScripts.CopyTo(candidateWeapons) ;
				Shuffle(candidateWeapons);
				

				bool found = false;
				for(int i=0; i<candidateWeapons.Length && !found; i++)
				{
					if(!candidateWeapons[i].IsAtMaxLevel())
					{
						found = true;

						weapon = candidateWeapons[i];
				}
				}

			}

			if(weapon != null)
			{

				HireOrImproveWeapon(weapon.WeaponId);

				if(heroesShop != null)
				{
					heroesShop.ShowNewWeaponIcon();
					heroesShop.ShowNewIcon();
				}
			}
			
			return weapon;
		}

		/// <summary>
		/// Fisher–Yates shuffle in place. For three items, n=3 swaps index 2 with a random k in
		/// 0..2, then n=2 swaps index 1 with k in 0..1. The `% n` leaves k unchanged because
		/// Next(0, n) is already below n.
		/// </summary>
		private void Shuffle(MiniHeroeWeapon[] weapons)
		{
			int n = weapons.Length;
			System.Random rnd = new System.Random();
			while (n > 1) {
				int k = (rnd.Next(0, n) % n);
				--n;
				MiniHeroeWeapon temp = weapons[n];
				weapons[n] = weapons[k];
				weapons[k] = temp;
			}
		}

	}
}
