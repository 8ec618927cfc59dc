/*
 * Exposes parameterless actions that forward to the character, player and enemy controllers so
 * each behaviour can be triggered in isolation. Init registers the player and camera with the tap
 * and hand input sources and prepares the text sprayer, enemy and explosion manager, so it runs
 * before the other actions. The equipment methods keep their own counters that cycle through the
 * player's arrays, each starting one before the first element.
 */
using UnityEngine;
using com.garlator.controller.camera;
using com.garlator.littleheroes.model.controller.character;
using com.garlator.model.controller.tap;
using com.garlator.clicker.model.explosion;
using com.garlator.clicker.space.model.controller.enemy;
using com.garlator.model.controller.input;
using com.garlator.model.enemy;
using com.garlator.clicker.ui.texts;

namespace  com.garlator.littleheroes.test.controller
{
	public class CharacterControllerTestUtils : MonoBehaviour {

		public MyCharacterController currentController;
		public PlayerController playerController;
		public CameraController cameraController;
		public EnemyController enemyController;
		public int currentHelmetId;
		public int currentWandId;
		public int currentArmorId;
		public int currentAuraId;
		public int currentWispId;
		public int currentBody;

		public TapControl tapControl;
		public HandInput handInput;

		// Use this for initialization
		void Start () {
			// Starting the counters at -1 means the first Change call lands on index 0;
			// currentBody starts at 0, so the first ChangeBody goes to body 1.
			currentHelmetId = -1;
			currentWandId = -1;
			currentArmorId = -1;
			currentAuraId = -1;
			currentWispId = -1;
			currentBody = 0;
		}
		
		// Update is called once per frame
		void Update () {
		}

		/// <summary>
		/// Every step is null-guarded except the last, so ExplosionManager.Instance must exist in
		/// the scene when Init runs.
		/// </summary>
		public void Init(){
			if (playerController != null) {
				playerController.Init();
			}
			if (currentController != null) {
				currentController.Idle();
			}
			// The player and the camera are each registered as listeners on both input sources.
			if (tapControl != null) {
				tapControl.AddTapListener (playerController);
				tapControl.AddTapListener (cameraController);
			}
			if (handInput != null) {
				handInput.AddListener (playerController);
				handInput.AddListener(cameraController);
			}

			//Inicializamos el ToastText
			if (TextSprayer.Instance != null) {
				TextSprayer.Instance.Init ();
			}

			//Init Enemy
			if (enemyController != null) {
				enemyController.Init (1000000000);
			}

			ExplosionManager.Instance.Init ();
		}


		#region CONTROLLER TESTING

		/// <summary>
		/// Attack and the spell and evolve actions drive both the standalone character controller
		/// and the player controller, while Die, Revive and TakeDamage touch only the character
		/// controller.
		/// </summary>
		public void Attack(){
			if (currentController != null) {
				currentController.Attack ();
			}
			if (playerController != null) {
				playerController.Attack ();
			}
		}


		public void Die(){
			if (currentController != null) {
				currentController.Die ();

			}
		}


		public void Revive(){
			if (currentController != null) {
				currentController.Revive ();
			}
		}


		public void TakeDamage(){
			if (currentController != null) {
				currentController.TakeDamage ();
			}
		}


		public void CastSimpleSpell(){
			if (currentController != null) {
				currentController.CastSimpleSpell ();
			}
			if (playerController != null) {
				playerController.CastSimpleSpell ();
			}
		}


		public void CastComplexSpell(){
			if (currentController != null) {
				currentController.CastComplexSpell ();
			}
			if (playerController != null) {
				playerController.CastComplexSpell ();
			}
		}


		public void Evolve(){
			if (currentController != null) {
				currentController.Evolve ();
			}
			if (playerController != null) {
				playerController.Evolve ();
			}
		}


		/// <summary>
		/// With three helmets the counter goes 0, 1, 2, then wraps to 0, and the value passed is
		/// the entry's helmetId, not the array index. The other Change methods follow this pattern:
		/// wands pass weaponId, armors armorId, auras auraId and wisps spiritId.
		/// </summary>
		public void ChangeHelmet(){
			if (playerController != null) {
				currentHelmetId++;
				if(currentHelmetId>=playerController.helmets.Length){
					currentHelmetId = 0;
				}
				playerController.ChangeHelmet(playerController.helmets[currentHelmetId].helmetId);
			}
		}


		public void ChangeWand(){
			if (playerController != null) {
				currentWandId++;
				if(currentWandId>=playerController.wands.Length){
					currentWandId = 0;
				}
				playerController.ChangeWand(playerController.wands[currentWandId].weaponId);
			}
		}


		public void ChangeArmor(){
			if (playerController != null) {
				currentArmorId++;
				if(currentArmorId>=playerController.armors.Length){
					currentArmorId = 0;
				}
				playerController.ChangeArmor(playerController.armors[currentArmorId].armorId);
			}
		}

						
		public void ChangeAura(){
			if (playerController != null) {
				currentAuraId++;
				if(currentAuraId>=playerController.auras.Length){
					currentAuraId = 0;
				}
				playerController.ChangeAura(playerController.auras[currentAuraId].auraId);
			}
		}

						
		public void ChangeWisp(){
			if (playerController != null) {
				currentWispId++;
				if(currentWispId>=playerController.wisps.Length){
					currentWispId = 0;
				}
				playerController.ChangeWisp(playerController.wisps[currentWispId].spiritId);
			}
		}

				
		/// <summary>
		/// Sets body 0 without touching currentBody, so the next ChangeBody continues from the old
		/// counter, not from 0.
		/// </summary>
		public void ResetBody(){
			if (playerController != null) {
				playerController.ChangeBody(0);
			}
		}

				
		public void ChangeBody(){
			if (playerController != null) {
				currentBody++;
				if(currentBody>=playerController.controllers.Length){
					currentBody = 0;
				}
				playerController.ChangeBody(currentBody);
			}
		}


		public void RemoveHelmet(){
			if (playerController != null) {
				playerController.RemoveHelmet ();
			}
		}


		public void RemoveWand(){
			if (playerController != null) {
				playerController.RemoveWand ();
			}
		}


		public void RemoveArmor(){
			if (playerController != null) {
				playerController.RemoveArmor ();
			}
		}


		public void RemoveAura(){
			if (playerController != null) {
				playerController.RemoveAura ();
			}
		}


		public void RemoveWisp(){
			if (playerController != null) {
				playerController.RemoveWisp ();
			}
		}


		/// <summary>
		/// Issues the same player call as MegaHit.
		/// </summary>
		public void MegaStrike(){
			if (playerController != null) {
				playerController.MegaHitAttack ();
			}
		}


		public void MovePlayerLeft(){
			if (playerController != null) {
				playerController.MoveCharacterLeft ();
			}
		}


		public void MovePlayerRight(){
			if (playerController != null) {
				playerController.MoveCharacterRight ();
			}
		}


		public void StopMove(){
			if (playerController != null) {
				playerController.StopCharacter ();
			}
		}


		public void MegaHit(){
			if (playerController != null) {
				playerController.MegaHitAttack ();
			}
		}


		public void LevelUp(){
			if (playerController != null) {
				playerController.LevelUp ();
			}
		}


		/// <summary>
		/// The potion id goes straight to UsePotion; no range check happens here.
		/// </summary>
		public void DrinkAPotion(int potionId){
			if (playerController != null) {
				playerController.UsePotion (potionId);
			}
		}


		public void BackToNormal(){
			if (playerController != null) {
				playerController.ChangeBackToNormal ();
			}
		}

		#endregion


		#region Text and VFX Testing

		//Params for testing
		public void SprayText(){
			// Places the test text at the enemy's position, so enemyController must be assigned.
			TextSprayer.Instance.SprayText ("Hola", enemyController.gameObject.transform.position);
		}


		public void SpawnSpellExplosion(){
			// Random.value lies between 0 and 1, so the explosion lands at a height between 5 and
			// 6, 7 units along z.
			ExplosionManager.Instance.SpawnSpellExplosion (new Vector3(0, 5 + Random.value, 7));
		}

		#endregion

	}
}
