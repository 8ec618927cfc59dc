using UnityEngine;

namespace com.garlator.clicker.model.explosion
{
	/// <summary>
	/// Forwards explosion requests to the matching object pool; any pool left unassigned makes its
	/// spawn calls do nothing.
	/// </summary>
	public class ExplosionManager : MonoBehaviour
	{
		private static ExplosionManager instance;

		public NewObjectPoolerScript enemyExplosionPool;
		public NewObjectPoolerScript bossExplosionPool;
		public NewObjectPoolerScript spellExplosionPool;
		public NewObjectPoolerScript goldCoinExplosionPool;
		public NewObjectPoolerScript diamondExplosionPool;

		//Prefabs for the spell explosion
		public GameObject spellExplosionBlue;
		public GameObject spellExplosionRed;
		public GameObject spellExplosionWhite;
		public GameObject spellExplosionGreen;

		public ExplosionManager ()
		{
		}

		public static ExplosionManager Instance 
		{
			get
			{
				// Searches the scene once and caches the result; the cached reference is searched
				// again after its object is destroyed.
				if (!instance)
					instance = FindObjectOfType(typeof (ExplosionManager)) as ExplosionManager;

				return instance;
			}
		}

		/// <summary>
		/// The spell explosion pool is not initialised here.
		/// </summary>
		public void Init()
		{
			if (enemyExplosionPool != null) 
			{
				enemyExplosionPool.Init ();
			}

			if (bossExplosionPool != null) 
			{
				bossExplosionPool.Init ();
			}

			if (goldCoinExplosionPool != null) 
			{
				goldCoinExplosionPool.Init ();
			}

			if (diamondExplosionPool != null) 
			{
				diamondExplosionPool.Init ();
			}
		}

		// Use this for initialization
		void Start () 
		{
			
		}
		
		// Update is called once per frame
		void Update () 
		{
			
		}

		/*********** Explosiones ***********/

		/**
		 * Crea una explosión en pantalla.
		 * */
		public void SpawnEnemyExplosion(Vector3 explosionPosition)
		{
			SpawnExplosion (explosionPosition, enemyExplosionPool);
		}

		/**
		 * Crea una explosión en pantalla.
		 * */
		public void SpawnBossExplosion(Vector3 explosionPosition)
		{
			SpawnExplosion (explosionPosition, bossExplosionPool);
		}

		/**
		 * Crea la explosion del hechizo en pantalla.
		 * */
		public void SpawnSpellExplosion(Vector3 explosionPosition)
		{
			SpawnExplosion (explosionPosition, spellExplosionPool);
		}

		/**
		 * Change the color of the explosion prefab used from the 
		 * pool, depending on the color passed.
		 * */ 
		public void ChangeSpellExplosion(Color theExplosionColor)
		{
			// Colors are matched exactly against the four built-in constants; any other color
			// leaves the current prefab unchanged.
			if (theExplosionColor == Color.blue) 
			{
				ChangePoolPrefab (spellExplosionPool, spellExplosionBlue);
			}
			else if (theExplosionColor == Color.red) 
			{
				ChangePoolPrefab (spellExplosionPool, spellExplosionRed);
			}
			else if (theExplosionColor == Color.white)
			{
				ChangePoolPrefab (spellExplosionPool, spellExplosionWhite);
			}
			else if (theExplosionColor == Color.green)
			{
				ChangePoolPrefab (spellExplosionPool, spellExplosionGreen);
			}
		}

		/**
		 * Replace the prefab used for the given pool, by
		 * the prefab given as a parameter.
		 * */
		private void ChangePoolPrefab(NewObjectPoolerScript pool, GameObject theNewPrefab)
		{
			if (pool != null) 
			{
				pool.SetPooledObject (theNewPrefab);
			}
		}

		/**
		 * Crea la explosion de la moneda de oro en pantalla.
		 * */
		public void SpawnGoldCoinExplosion(Vector3 explosionPosition)
		{
			SpawnExplosion (explosionPosition, goldCoinExplosionPool);
		}

		/**
		 * Crea la explosion del diamante en pantalla.
		 * */
		public void SpawnDiamondExplosion(Vector3 explosionPosition)
		{
			SpawnExplosion (explosionPosition, diamondExplosionPool);
		}

		private void SpawnExplosion(Vector3 explosionPosition, NewObjectPoolerScript thePool)
		{
			if (thePool != null)
			{
				// A null result, such as an empty pool, simply skips this explosion.
				GameObject explosion = thePool.GetPooledObject ();

				if (explosion != null) 
				{
					// Positioned before activation so the effect starts at the target rather than
					// where it was last used.
					explosion.transform.position = explosionPosition;
					explosion.SetActive (true);
				}
			}
		}
	}
}
