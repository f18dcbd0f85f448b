/*
 * Attached to drop-target colliders, this reacts when a dragged piece enters or stays in its
 * trigger, with a separate rule set for each scene build index. On entry in the assembly scenes it
 * locks the piece in place by stripping its Drag, collider and ScaleBtnEffect, hides the matching
 * indicat marker and asks the scene controller to advance. Drag's press handler is what enables
 * this target collider and shows that marker beforehand. While a welding or paint tool stays
 * inside, it keeps sound and particles running, and for painting it fades one bus sprite into
 * another until done. Leaving the trigger stops those effects.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour
{
	bool isGerm1Remove;
	bool isGerm2Remove;
	bool isGerm3Remove;
	bool isGerm4Remove;
	bool isGerm5Remove;
	bool runsound;

	void Update ()
	{
	
	}

	void OnCollisionEnter2D (Collision2D other)
	{
		
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// loadedLevel is the current scene's build index, and each scene has its own plain if
		// rather than else-if, so a scene number matched by several blocks would run all of them.
		if (Application.loadedLevel == 1) {
			if (other.CompareTag ("chair")) {
				GameObject.Find ("attachmentSound").GetComponent<AudioSource> ().Play ();
				// Disabling this target's own collider stops a second piece from triggering the
				// same slot, while Drag.OnMouseDown enables the current slot again by name.
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				other.gameObject.GetComponent<Renderer> ().sortingOrder = 4;
				// The marker is found by the controller's static count, which is read before
				// moveChairs is called, and alpha 0 hides it; for example, chairCount 2 hides
				// indicat2.
				GameObject.Find ("indicat" + (InteriorBusDesign.chairCount)).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				// Removing Drag, the collider and ScaleBtnEffect leaves the chair no longer
				// draggable or clickable.
				Destroy (other.gameObject.GetComponent<Drag> ());
				Destroy (other.gameObject.GetComponent<BoxCollider2D> ());
				Destroy (other.gameObject.GetComponent<ScaleBtnEffect> ());
				GameObject.Find ("InteriorBusDesign").GetComponent<InteriorBusDesign> ().moveChairs ();
			}
		}
		if (Application.loadedLevel == 4) {
			if (other.CompareTag ("parts")) {
				GameObject.Find ("attachmentSound").GetComponent<AudioSource> ().Play ();
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				// This follows the same locking sequence as the chair case, but uses
				// MirrorAdjustment's count and a sorting order of 1.
				other.gameObject.GetComponent<Renderer> ().sortingOrder = 1;
				GameObject.Find ("indicat" + (MirrorAdjustment.partCount)).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				Destroy (other.gameObject.GetComponent<Drag> ());
				Destroy (other.gameObject.GetComponent<BoxCollider2D> ());
				Destroy (other.gameObject.GetComponent<ScaleBtnEffect> ());
				GameObject.Find ("MirrorAdjustment").GetComponent<MirrorAdjustment> ().moveParts ();
			}
		}

		if (Application.loadedLevel == 5) {
			if (other.CompareTag ("parts")) {
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				other.gameObject.GetComponent<Renderer> ().sortingOrder = 1;
				GameObject.Find ("indicat" + (BumperAdjustment.partCount)).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				Destroy (other.gameObject.GetComponent<Drag> ());
				Destroy (other.gameObject.GetComponent<BoxCollider2D> ());
				// Unlike the mirror case, this scene plays adjustSound instead of attachmentSound,
				// and plays it only after the Drag and collider are removed.
				GameObject.Find ("adjustSound").GetComponent<AudioSource> ().Play ();
				Destroy (other.gameObject.GetComponent<ScaleBtnEffect> ());
				GameObject.Find ("BumperAdjustment").GetComponent<BumperAdjustment> ().moveParts ();
			}

		}
		if (Application.loadedLevel == 9) {
			if (other.CompareTag ("tyre")) {
				// The machine slides to x 8.49 over one second at constant speed, and the tyre's
				// own tween is paused so it stops moving as it is taken.
				iTween.MoveTo (GameObject.Find ("machine"), iTween.Hash("x",8.49f,"time",1f,"easetype",iTween.EaseType.linear));
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				iTween.Pause (other.gameObject);
				GameObject.Find ("adjustSound").GetComponent<AudioSource> ().Play ();

				Destroy (other.gameObject.GetComponent<Drag> ());
				Destroy (other.gameObject.GetComponent<BoxCollider2D> ());
				other.gameObject.GetComponent<Renderer> ().sortingOrder = 1;

				// Which slot was hit is told apart only by this target's object name: collider0
				// counts as front and any other name as back. Each branch hides its own indicator
				// and passes the tyre to TyresSelection.
				if (gameObject.transform.name == "collider0") {
					Debug.Log ("front selection");
					GameObject.Find ("indicat0").GetComponent<MeshRenderer> ().enabled = false;
					GameObject.Find ("TyresSelection").GetComponent<TyresSelection> ().frontTyre (other.gameObject);
				} else {
					Debug.Log ("back selection");
					GameObject.Find ("indicat1").GetComponent<MeshRenderer> ().enabled = false;
					GameObject.Find ("TyresSelection").GetComponent<TyresSelection> ().backTyre (other.gameObject);
				}

			}
			
		}
		// In these two scenes the target's collider stays enabled, so further parts can still land
		// on it, and the controller receives the piece itself.
		if (Application.loadedLevel == 6) {
			if (other.CompareTag ("parts")) {
				
				Destroy (other.GetComponent<Drag> ());
				GameObject.Find ("adjustSound").GetComponent<AudioSource> ().Play ();
				Destroy (other.GetComponent<ScaleBtnEffect> ());
				Destroy (other.GetComponent<BoxCollider2D> ());
				other.gameObject.GetComponent<Renderer> ().sortingOrder = 3;
				GameObject.Find ("FrontPartsAdjustment").GetComponent<FrontPartsAdjustment> ().moveObjects (other.gameObject);

			}

		}

		if (Application.loadedLevel == 7) {
			if (other.CompareTag ("parts")) {
				
				Destroy (other.GetComponent<Drag> ());
				Destroy (other.GetComponent<ScaleBtnEffect> ());
				Destroy (other.GetComponent<BoxCollider2D> ());
				other.gameObject.GetComponent<Renderer> ().sortingOrder = 3;
				GameObject.Find ("FrontPartsAdjustment2").GetComponent<FrontPartsAdjustment2> ().moveObjects (other.gameObject);

			}

		}
	}

	/// <summary>
	/// This runs every physics step while a tool overlaps the trigger, so everything inside it
	/// repeats many times per second.
	/// </summary>
	void OnTriggerStay2D (Collider2D other)
	{
		
		if (Application.loadedLevel == 2) {

			if (other.CompareTag ("weldingColliders")) {
				// The isPlaying check keeps the welding clip from restarting on every step, while
				// the particle Play call is repeated on each step.
				if (!GameObject.Find ("weldingSound").GetComponent<AudioSource> ().isPlaying) {
					GameObject.Find ("weldingSound").GetComponent<AudioSource> ().Play ();


				}
				GameObject.Find ("weldParticles").GetComponent<ParticleSystem> ().Play ();

			}
		}



		if (Application.loadedLevel == 4) {

			if (other.CompareTag ("weldingColliders")) {
				if (!GameObject.Find ("weldingSound").GetComponent<AudioSource> ().isPlaying) {
					GameObject.Find ("weldingSound").GetComponent<AudioSource> ().Play ();


				}
				GameObject.Find ("weldParticles").GetComponent<ParticleSystem> ().Play ();

			}
		}
		if (Application.loadedLevel == 8) {

			if (other.CompareTag ("weldingColliders")) {
				if (!GameObject.Find ("weldingSound").GetComponent<AudioSource> ().isPlaying) {
					GameObject.Find ("weldingSound").GetComponent<AudioSource> ().Play ();


				}
				GameObject.Find ("weldParticles").GetComponent<ParticleSystem> ().Play ();

			}
		}
		if (Application.loadedLevel == 10) {

			if (other.CompareTag ("colorMachine")) {
				
				// Painting goes on only while the chosen bus sprite is not yet fully opaque.
				// ColorBus.colorNum picks the bus and paint objects by name, so 3 gives bus3 and
				// paint3.
				if (GameObject.Find ("bus" + ColorBus.colorNum).GetComponent<tk2dSprite> ().color.a < 1.0f) {
					if (!GameObject.Find ("paintSound").GetComponent<AudioSource> ().isPlaying) {
						GameObject.Find ("paintSound").GetComponent<AudioSource> ().Play ();
					}
				
					GameObject.Find ("paint" + ColorBus.colorNum).GetComponent<ParticleSystem> ().Play ();
					// Each step moves 0.005 alpha from the previous colour's sprite to the new
					// one, so fading from 0 to 1 takes 200 overlapping steps. The colour is forced
					// to white and only alpha is kept.
					GameObject.Find ("bus" + ColorBus.prevBusColNum).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, GameObject.Find ("bus" + ColorBus.prevBusColNum).GetComponent<tk2dSprite> ().color.a - 0.005f);
					GameObject.Find ("bus" + ColorBus.colorNum).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, GameObject.Find ("bus" + ColorBus.colorNum).GetComponent<tk2dSprite> ().color.a + 0.005f);
				
				} else {
					// Once the new sprite reaches full alpha, the effects stop and the machine
					// loses its Drag1, collider, ScaleBtnEffect and iTween, so it can't be dragged
					// or tweened further before ColorBus.moveMachine is called.
					if (GameObject.Find ("bus" + ColorBus.colorNum).GetComponent<tk2dSprite> ().color.a >= 0.9f) {
						GameObject.Find ("paint" + ColorBus.colorNum).GetComponent<ParticleSystem> ().Stop();
						GameObject.Find ("paintSound").GetComponent<AudioSource> ().Stop ();
						Destroy (other.gameObject.GetComponent<Drag1> ());
						Destroy (other.gameObject.GetComponent<BoxCollider2D> ());
						Destroy (other.gameObject.GetComponent<ScaleBtnEffect> ());
						Destroy (other.gameObject.GetComponent<iTween> ());
						GameObject.Find ("ColorBus").GetComponent<ColorBus> ().moveMachine ();
					}
				}
			}


		}

	}

	/// <summary>
	/// Exiting the trigger stops whichever effect the stay handler started for that scene; for
	/// painting, the paint object is picked by the current colorNum.
	/// </summary>
	void OnTriggerExit2D (Collider2D other)
	{
		if (Application.loadedLevel == 2) {

			if (other.CompareTag ("weldingColliders")) {
				GameObject.Find ("weldingSound").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("weldParticles").GetComponent<ParticleSystem> ().Stop ();
			}
		}

		if (Application.loadedLevel == 4) {

			if (other.CompareTag ("weldingColliders")) {
				GameObject.Find ("weldingSound").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("weldParticles").GetComponent<ParticleSystem> ().Stop ();
			}
		}
		if (Application.loadedLevel == 8) {

			if (other.CompareTag ("weldingColliders")) {
				GameObject.Find ("weldingSound").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("weldParticles").GetComponent<ParticleSystem> ().Stop ();
			}
		}
		if (Application.loadedLevel == 10) {

			if (other.CompareTag ("colorMachine")) {
				GameObject.Find ("paintSound").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("paint" + ColorBus.colorNum).GetComponent<ParticleSystem> ().Stop ();
			}
		}
	}

}
