/*
 * Defines the shared fields and the Init, Close and Shoot contract for pooled weapons; the shown
 * subclasses fill bulletPool and reset this state in Awake.
 */
using UnityEngine;

namespace com.garlator.clicker.space.model.weapon
{
	public abstract class Weapon : MonoBehaviour {

		public int weaponId;
		public Color weaponColor;
		public Transform[] bulletSpawnPoints;
		public AudioSource shootSound;


		protected int currentSpawnPointIndex;
		protected NewObjectPoolerScript bulletPool;
		protected bool initialized;


		public abstract void Init ();
		public abstract void Close ();

		public abstract int Shoot ();

	}
}
