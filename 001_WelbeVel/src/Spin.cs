using UnityEngine;

public class Spin : MonoBehaviour {
	private float _speed = -0.36f;

	// Update is called once per frame
	void Update () {
		transform.localRotation *= Quaternion.Euler(0, _speed * Time.deltaTime, 0);
	}
}
