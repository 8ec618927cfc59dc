/*
 * Flies its object back and forth between minX and maxX while bobbing on a sine wave around height
 * deltaY. Nothing moves until Move places the bird at a random spot near one edge and sets the
 * move flag. Stop and Reset clear that flag, and Reset also parks the bird at (-100, -100) and
 * zeroes all speeds. The direction starts as NONE, and the class itself only flips between LEFT
 * and RIGHT, so the public currentDirection must be set elsewhere before the bird travels.
 */
using UnityEngine;

public class MovingBird : MonoBehaviour {

	public enum BirdDirection {
		LEFT,
		RIGHT,
		NONE
	}

	public float maxX;
	public float minX;
		
	public float horizontalSpeed;
	public float verticalSpeed;
	public float amplitude;
	
	public float deltaY;
	
	public BirdDirection currentDirection;
	private Vector3 tempPosition;
	
	private bool move;

	void Start () {
		tempPosition = transform.position;
		currentDirection = BirdDirection.NONE;
		
		move = false;
	}
	
	/// <summary>
	/// When the RIGHT branch flips to LEFT, the LEFT check runs in the same step. A bird that
	/// reaches maxX therefore steps back within that same tick.
	/// </summary>
	void FixedUpdate () {
		if(move) {
			if (currentDirection == BirdDirection.RIGHT) {
				tempPosition.x += horizontalSpeed * Time.deltaTime;
				
				if (tempPosition.x >= maxX) {
					currentDirection = BirdDirection.LEFT;
				}
			} 
	
			if (currentDirection == BirdDirection.LEFT) {
				tempPosition.x -= horizontalSpeed * Time.deltaTime;
				
				if (tempPosition.x <= minX) {
					currentDirection = BirdDirection.RIGHT;
				}
			} 
			
			// With NONE the position is not written at all, so the vertical bobbing also waits for
			// a direction.
			if (currentDirection == BirdDirection.NONE) return;
			
			tempPosition.y = deltaY + ( Mathf.Sin( Time.realtimeSinceStartup * verticalSpeed) * amplitude );
			transform.position = tempPosition;
		}
	}

	public void Reset() {
		move = false;
		transform.position = new Vector3(-100f, -100f, 0f);
		currentDirection = BirdDirection.NONE;
		
		horizontalSpeed = 0f;
		verticalSpeed = 0f;
		amplitude = 0f;
	}

	public void SetHorizontalSpeed(float speed) {
		horizontalSpeed = speed;
	}

	public void SetVerticalSpeed(float speed) {
		verticalSpeed = speed;
	}
	
	public void SetAmplitudeSpeed(float speed) {
		amplitude = speed;
	}
	
	public void Move() {
		// Picks x between minX and a random point left of -3, or between a random point right of 3
		// and maxX, with even odds. For example, with minX -8 the left-side x lies somewhere in
		// [-8, t], where t is drawn from [-8, -3].
		float tempMinMaxZone = UnityEngine.Random.Range(minX, -3f); 
		float tempMaxMinZone = UnityEngine.Random.Range(3f, maxX); 
		
		if (UnityEngine.Random.value > 0.5f) {
			transform.position = new Vector3(UnityEngine.Random.Range(tempMaxMinZone, maxX), deltaY, 0f);
		} else {
			transform.position = new Vector3(UnityEngine.Random.Range(minX, tempMinMaxZone), deltaY, 0f);
		}
		
		tempPosition = transform.position;
		move = true;
	}
	
	public void Stop() {
		horizontalSpeed = 0f;
		verticalSpeed = 0f;
		move = false;
	}
}
