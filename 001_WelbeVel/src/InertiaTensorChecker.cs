/*
 * Works from the inspector: ticking get logs the Rigidbody's inertia tensor once, and ticking set
 * writes the tensor field to it once. Each flag clears itself after acting.
 */
using UnityEngine;

public class InertiaTensorChecker : MonoBehaviour
{
    private Rigidbody rb;

    public bool get = true;
    public bool set = false;
    public Vector3 tensor = new Vector3(0.2f, 0.2f, 0.2f);

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (get)
        {
            get = false;
            Debug.Log(rb.inertiaTensor);
        }

        if (set)
        {
            set = false;
            rb.inertiaTensor = tensor;
        }
    }
}
