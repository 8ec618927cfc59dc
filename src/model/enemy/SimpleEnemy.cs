/*
 * Ordinary enemy that each frame copies hp from its controller interface when one is set,
 * refreshes its HUD, and reports itself as neither boss nor chest.
 */
using UnityEngine;
using com.garlator.util.languaje;

namespace com.garlator.model.enemy
{
	public class SimpleEnemy : Enemy 
	{	
		void Start () 
		{		
		}

		void Update ()
		{ 	
			if (enemyControllerInterface != null) 
			{
				hp = enemyControllerInterface.hp;
			}

			UpdateHUD ();
		}

		/**
		 * No es boss, asi que retorna siempre falso.
		 * */
		public override bool IsStageBoss()
		{
			return false;
		}

		public override bool IsChestEnemy()
		{
			return false;
		}
	}
}
