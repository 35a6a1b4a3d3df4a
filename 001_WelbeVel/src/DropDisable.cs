using UnityEngine;

public class DropDisable : MonoBehaviour {

    public GameObject DropCargo;
    public GameObject DropWater;

    /// <summary>
    /// This script makes sure the dropped objects are deactivated
    /// </summary>
    void Start()
    {
        DropCargo.SetActive(false);
        DropWater.SetActive(false);
     }
}
