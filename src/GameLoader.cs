using UnityEngine;

namespace com.garlator
{
	/// <summary>
	/// Start and Update have empty bodies, so attaching this component adds no behaviour.
	/// </summary>
	public class GameLoader : MonoBehaviour {

		// Use this for initialization
		void Start () {

		}
		
		// Update is called once per frame
		void Update () 
		{

		}
	}
}
