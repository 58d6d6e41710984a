using UnityEngine;

public class ControlEnfermero : MonoBehaviour {
	
	public Animator animator;
	public Transform objetoRoot;
	
	private float vel = .5f;
	
	void Update () {
		
		animator.SetFloat("Speed", vel);//velocidad puede ser entre -1 y 1
		transform.position = objetoRoot.position;
		transform.rotation = objetoRoot.rotation;
	}
	
	//Tecnica para invertir la animacion
	public void PlayReverse(){
		animator.Play("WalkBack");
		// Each call flips the sign, so a second call sets the speed back to positive.
		vel *= -1;
	}
}
