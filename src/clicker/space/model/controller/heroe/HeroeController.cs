/*
 * A hero character whose attack only switches on the currently selected weapon; its multiple-death
 * and multiple-revive hooks do nothing.
 */
using UnityEngine;

namespace com.garlator.clicker.space.model.controller.heroe {
    public class HeroeController : BasicCharacterController {

        // Use this for initialization
        void Start() {

        }

        // Update is called once per frame
        void Update() {

        }

        public override void Attack() {
            if (currentWeapon != null) {
                currentWeapon.SetActive(true);
            }
        }

        public override void DieMultiple() { }

        public override void ReviveMultiple() { }

    }
}
