using UnityEngine;

public class Arrow : MonoBehaviour
{
	public float  rollSpeed = 360;
    private Transform pointer,
                      turner,
                      arrow;

    /// <summary>
    /// This script decides what the arrow should do
    /// </summary>
    void Start()
    {
        pointer = GameObject.Find("ArrowPointer").transform;
        turner = transform.GetChild(0);
        arrow = transform.GetChild(0).GetChild(0);
    }

    /// <summary>
    /// Give the arrow something to do
    /// </summary>
    void Update()
    {
        transform.LookAt(pointer);
        transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);

        turner.LookAt(pointer);
        turner.localEulerAngles = new Vector3(turner.localEulerAngles.x, 0, 0);

        Vector3 rot = Vector3.zero;
        rot.z = arrow.localEulerAngles.z + rollSpeed * Time.deltaTime;
        arrow.localEulerAngles = rot;
    }
}
