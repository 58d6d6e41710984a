/*
 * Turns a pedestrian's walk animation on once its Biped moves, and keeps this model on its root
 * transform each frame.
 */
using UnityEngine;

public class ControlAnimacionPeaton : MonoBehaviour {
	
	public Biped biped;
	public Animator animator;
	public Transform objetoRoot;
	
	private bool ajustarVelocidad;
	
	private float vel = -1f;
		
	void Start () {
		ajustarVelocidad = false;
	}
	
	void Update () {
		
		// Latches: after the first frame at 0.5 or faster, Speed stays 0.5 every frame, even if
		// the Biped stops.
		if(!ajustarVelocidad && vel <= 0f)
		{
			if(biped.Velocity.magnitude >= 0.5f){
				vel = 0.5f;
				ajustarVelocidad = true;
			}
		}
					

		if(ajustarVelocidad){
			animator.SetFloat("Speed", vel);
			}
		
		transform.position = objetoRoot.position - Vector3.up;
		transform.rotation = objetoRoot.rotation;
	}
}
