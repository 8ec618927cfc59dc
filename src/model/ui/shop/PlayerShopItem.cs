using System;
using UnityEngine;
using com.garlator.model.player;
using com.garlator.model.skill.player;

namespace com.garlator.model.ui.shop
{
    /// <summary>
    /// The Game Shop Item de la Tienda con las diferentes acciones contextuales.
    /// </summary>
    [Serializable]
    public class PlayerShopItem
    {
        /// <summary>
        /// The player.
        /// </summary>
        private Player player;

        /// <summary>
        /// The playerskill.
        /// </summary>
        private PlayerSkill playerskill;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayerShopItem"/> class.
        /// </summary>
        public PlayerShopItem()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayerShopItem"/> class.
        /// </summary>
        public PlayerShopItem(Player player)
        {
            this.player = player;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayerShopItem"/> class.
        /// </summary>
        public PlayerShopItem(PlayerSkill playerskill)
        {
            this.playerskill = playerskill;
        }

        public Player Player { get => player; }
        public PlayerSkill Playerskill { get => playerskill; }

        public bool IsPlayer()
        {
            // Exactly one of the two fields is expected to be set; the parameterless constructor
            // leaves both null and both checks return false.
            return player != null && playerskill == null;
        }

        public bool IsPlayerSkill()
        {
            return player == null && playerskill != null;
        }
    }
}
