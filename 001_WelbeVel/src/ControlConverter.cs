using UnityEngine;

public class ControlConverter : MonoBehaviour
{
    private HelicopterDynamics heli;

    // Use this for initialization
    void Start()
    {
        heli = GetComponent<HelicopterDynamics>();
    }

    // Update is called once per frame
    void Update()
    {
        /*Euler angles
        X== Pitch
        Y== yaw
        Z== roll
        */
    }

}
