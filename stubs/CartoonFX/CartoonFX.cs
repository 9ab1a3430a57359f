// Replacement for the two Cartoon FX helper scripts that the game adds to its looping effects:
// CFX_AutoStopLoopedEffect stops the ParticleSystem after a set time, and
// CFX_AutoDestructShuriken destroys the object once the ParticleSystem is no longer alive.
using UnityEngine;

public class CFX_AutoStopLoopedEffect : MonoBehaviour {
	public float effectDuration = 2.5f;
	private float fTime;

	void Update() {
		fTime += Time.deltaTime;
		if (effectDuration <= fTime) {
			GetComponent<ParticleSystem>().Stop();
			enabled = false;
		}
	}
}

public class CFX_AutoDestructShuriken : MonoBehaviour {
	void Update() {
		if (!GetComponent<ParticleSystem>().IsAlive()) Destroy(gameObject);
	}
}
