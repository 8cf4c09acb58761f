/*
 * Creates a Single Joystick prefab at the first touch's position when that touch begins, and
 * destroys an object tagged Single Joystick when it ends.
 */
using System;
using UnityEngine;

public class JoyStickInsantiate : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            // The touch's screen pixels are used directly as the spawn position, with z set to 0.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
                Instantiate(Resources.Load("Single Joystick"), new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0), Quaternion.identity);
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // FindWithTag returns a single match, so one joystick is removed per ended touch.
                GameObject Stick = GameObject.FindWithTag("Single Joystick");
                if (Stick != null)
                {
                    Destroy(Stick.gameObject);
                }
            }


        }

    }
}
