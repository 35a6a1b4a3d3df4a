/*
 * Destroys its GameObject once IsAlive(true) reports that the particle system and its children
 * have no live particles.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour {
	void Update() {
		if (!GetComponent<ParticleSystem>().IsAlive(true)) {
			Destroy(gameObject);
		}
	}
}
