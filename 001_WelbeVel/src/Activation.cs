/*
 * Exposes an object array and five flags in the Inspector; every method body is empty.
 */
using UnityEngine;

public class Activation : MonoBehaviour {
	public GameObject[] gameObjects;
	public bool start, onEnable, onDisable, onAwake, onDestroy;
	// Use this for initialization
	void Start () {

	}

	void OnEnable() {
	
	}

	void OnDisable() {
	
	}

	void OnAwake() {
	
	}

	void OnDestroy() {
	
	}
}
