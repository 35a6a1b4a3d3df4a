using UnityEngine;

public class Activator : MonoBehaviour {
    public GameObject _target;

    /// <summary>
    /// This script activates the gameobject 
    /// </summary>
    void Start()
    {
        _target.SetActive(true);
    }
}
