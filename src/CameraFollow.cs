using UnityEngine;

/// <summary>
/// Keeps the offset from the player measured at Start, so player must be assigned before Start
/// runs.
/// </summary>
public class CameraFollow : MonoBehaviour 
{

	public GameObject player;
	private Vector3 offset;

	// Use this for initialization
	void Start () 
	{
		offset = transform.position - player.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Runs in LateUpdate so the follow happens after the player has moved this frame.
	/// </summary>
	void LateUpdate() 
	{
		transform.position = player.transform.position + offset; 
	}
}
