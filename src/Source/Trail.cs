/*
 * Moves its GameObject to the first touch's screen point, placed 3 world units in front of the
 * main camera.
 */
using UnityEngine;

public class Trail : MonoBehaviour
{
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Vector2 location = Input.touches[0].position;
            Vector3 targetPos = new Vector3(location.x, location.y, 3);

            // touch position within world
			transform.position  =  Camera.main.ScreenToWorldPoint(targetPos);
        }
    }
}
