/*
 * Holds a numeric tech identifier on a scene object, nothing more.
 */
using UnityEngine;

namespace com.garlator.clicker.space.model.tech
{
	public class Tech : MonoBehaviour {

		public int techId;

	}
}
