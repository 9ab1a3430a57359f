/*
 * Controls a dropped coin. It bounces off walls with a sound and a random sideways kick, and it is
 * removed after 12.4 seconds if not collected. On getMoney it spawns a particle effect, adds money
 * through PPMng, plays the coin sound and destroys itself.
 */
using UnityEngine;
using MyLibrary;

public class Money : MonoBehaviour {

	private GameObject		goManager;
	private GameMng			gcGame;
	private PPMng			gcPP;
	private Vector3			dir;


	void Awake (){
		goManager = GameObject.FindGameObjectWithTag ("Manager");
		gcGame = goManager.GetComponent <GameMng> ();
		gcPP = GameObject.FindGameObjectWithTag ("PPManager").GetComponent <PPMng> ();

		gameObject.GetComponent<AudioSource>().clip = Resources.Load ("Sounds/coin_fall") as AudioClip;
	}

	void Start () {
		Destroy (gameObject, 12.4f);
		Resources.UnloadUnusedAssets ();
	}

	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag == "Wall") {
			gameObject.GetComponent<AudioSource>().PlayOneShot(gameObject.GetComponent<AudioSource>().clip);
			// Random.Range(1,3) on ints returns 1 or 2, so 2 kicks right and 1 kicks left with
			// even odds.
			if (Random.Range(1,3) % 2 == 0) {
				dir = Vector3.right;
			} else {
				dir = Vector3.left;
			}
			gameObject.GetComponent<Rigidbody>().AddForce(dir.normalized * Random.Range(0.3f, 0.5f), ForceMode.Impulse);
		}
	}

	public void getMoney () {
		generateParticle ();
		// Turning the collider off first stops the coin from being collected twice before Destroy
		// takes effect at the end of the frame.
		GetComponent<BoxCollider>().enabled = false;
		gcPP.setPPAddMoney ();
		gcGame.getCoinSound ();
		Destroy (gameObject);
		Resources.UnloadUnusedAssets ();
	}

	private void generateParticle () {
		GameObject goImg = Instantiate (gcGame.goCoinParticle);
		MyMethod.setParrent (ref goImg, ref gcGame.goPanel2, Vector3.one, gameObject.transform.localPosition);
		goImg.SetActive (true);
		ParticleSystem particle = goImg.GetComponent<ParticleSystem> ();
		// Only a looping particle system gets the two CFX components added.
		if (particle != null && particle.loop) {
			particle.gameObject.AddComponent<CFX_AutoStopLoopedEffect>();
			particle.gameObject.AddComponent<CFX_AutoDestructShuriken>();
		}
	}


}
