/*
 * Moves the object along +x while its height follows |4·sin(3t + 1)| of real time t, and stops
 * once a frame's height is 1 or less. On first enable, OnEnable (speed 2–3) runs before Start,
 * which then sets speed to 0–2.
 */
using System;
using UnityEngine;


namespace com.garlator
{
	public class Fall : MonoBehaviour
	{
        public float speed;

        private Vector3 tempPosition;
        private Vector3 originalPosition;

        private float deltaY;

        private float x;
        private bool move;

		void Start ()
		{
            tempPosition = transform.position;
            originalPosition = transform.position;

            speed = UnityEngine.Random.value * 2;

            move = true;
		}

        void Update ()
        {
            if (move)
            {
                tempPosition.x += speed * Time.deltaTime;
                // Height stays in 0..4; realtimeSinceStartup is global, so the starting phase
                // depends on when the object is enabled.
                tempPosition.y = Mathf.Abs(Mathf.Sin(0.75f * (Time.realtimeSinceStartup * 4) + 1) * 4);
                transform.position = tempPosition;

                if (tempPosition.y <= 1.0f)
                {
                    move = false;
                }
            }
        }

        void OnDisable()
        {
            tempPosition = originalPosition;
            move = false;
        }

        void OnEnable()
        {
            tempPosition = originalPosition;
            speed = UnityEngine.Random.value + 2;
            move = true;
        }
	}
}
