using UnityEngine;

/// <summary>
/// Destroys its GameObject lifeTime seconds after Start.
/// </summary>
public class DestroyByTime : MonoBehaviour 
{
	public float lifeTime;

	// Use this for initialization
	void Start () 
	{
		Destroy(gameObject, lifeTime);
	}
}
