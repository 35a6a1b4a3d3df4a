using System.Collections;
using UnityEngine;

public class COM : MonoBehaviour 
{
    /// <summary>
    /// Center of mass
    /// </summary>
    public Vector3 com;
    public GameObject comObj;

    /// <summary>
    /// Let the com do something
    /// </summary>
    IEnumerator Start () 
    {
        yield return new WaitForSeconds(0.1f);
        SetCom ();
    }

    /// <summary>
    /// Sets the COM
    /// </summary>
    public void SetCom () 
    {
        if (comObj != null) {
            GetComponent<Rigidbody> ().centerOfMass = comObj.transform.localPosition;
            com = comObj.transform.localPosition;
		} 
		else {
			GetComponent<Rigidbody>().centerOfMass = com;
		}
    }

    /// <summary>
    /// Every frame
    /// </summary>
    void Update()
    {
        if(com != comObj.transform.localPosition)
        {
            SetCom();
        }
    }
}
