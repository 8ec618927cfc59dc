/*
 * Moves the object toward the target point in world space at speed units per second while it is
 * farther than minDistance, and deactivates it once within range if killOnReach is set. Each frame
 * it also turns the object so its local up axis points along the travel direction.
 */
using UnityEngine;

public class Follower : MonoBehaviour
{
	public Vector3 target;
	[Tooltip("Determina si el objeto se apaga cuando llega a destino")]
	public bool killOnReach;
	[Range(0, 10)]
	public float speed;
	[Range(0, 1)]
	public float minDistance;
	private Vector3 directionOfCharacter;
	private Vector3 facingDirection;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		directionOfCharacter = target - transform.position;
		
		directionOfCharacter = directionOfCharacter.normalized;

		if (Vector3.Distance(transform.position, target) > minDistance) {
			transform.Translate(directionOfCharacter * speed * Time.deltaTime, Space.World);
		}
		else if (this.killOnReach) {
			this.gameObject.SetActive(false);
		}

		transform.rotation = Quaternion.LookRotation(Vector3.forward, directionOfCharacter); 
	}
}
