/*
 * Serializable potion record: the constructor sets id, name, description and duration, and only
 * the PotionSprite setter fills the sprite. Two potions count as equal when their ids match,
 * whatever their other fields hold.
 */
using System;
using UnityEngine;

namespace com.garlator.clicker.model.craft.potion {
	[Serializable]
	public class Potion {
		private int potionId;
		private string potionName;
		private string potionDescription;
		private float potionDuration;
		private Sprite potionSprite;
		
		public Potion(int potionId, string potionName, string potionDescription, float potionDuration) {
			this.potionId = potionId;
			this.potionName = potionName;
			this.potionDescription = potionDescription;
			this.potionDuration = potionDuration;
		}
		
		public int PotionId {
			get { return this.potionId; }
			set { this.potionId = value; }
		}
		
		public string PotionName {
			get { return this.potionName; }
			set { this.potionName = value; }
		}
		
		public string PotionDescription {
			get { return this.potionDescription; }
			set { this.potionDescription = value; }
		}
		
		public float PotionDuration {
			get { return this.potionDuration; }
			set { this.potionDuration = value; }
		}
		
		public Sprite PotionSprite {
			get { return this.potionSprite; }
			set { this.potionSprite = value; }
		}

        /// <summary>
        /// Compares PotionId alone, so two potions with different names but the same id are equal;
        /// it expects obj to be a Potion for the cast.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((Potion)obj).PotionId == PotionId;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
