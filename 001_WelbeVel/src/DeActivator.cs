using UnityEngine;

public class DeActivator : MonoBehaviour
{
    public GameObject[] objects;

    /// <summary>
    /// This script deactivates the gameobject
    /// </summary>
    void Start()
    {
        foreach (GameObject obj in objects)
            obj.SetActive(false);
    }
}
