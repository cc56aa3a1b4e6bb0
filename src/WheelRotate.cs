/*
 * Spins the wheel about local x at 50 times MotoPhysics.Speed degrees a second, in the direction
 * last chosen with w or s.
 */
using UnityEngine;

public class WheelRotate : MonoBehaviour
{
    public int theFront;

    void Start()
    {
        
    }

    void Update()
    {
        if (Input.GetKey("w"))
            theFront = 1;

        if (Input.GetKey("s"))
            theFront = -1;


        transform.Rotate(50 * theFront * MotoPhysics.Speed * Time.deltaTime, 0, 0); 
    }
}
