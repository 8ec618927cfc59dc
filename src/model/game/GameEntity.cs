/*
 * Empty MonoBehaviour base type that Helper derives from.
 */
using UnityEngine;
using com.garlator.model.entity;

namespace com.garlator.model.game {
	public class GameEntity : MonoBehaviour {
		
	}
}
