/*
 * Empty Unity component; its Start and Update callbacks do nothing.
 */
using UnityEngine;

namespace com.garlator
{
	public class ZoneManager : MonoBehaviour
	{
		void Start ()
		{
        }

        void Update ()
        {
        }
	}
}
