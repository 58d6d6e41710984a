using UnityEngine;

public class SwarmCenter : MonoBehaviour {

	public float speed;

				void Start () {
						// A random starting heading keeps swarms from rotating in step.
						transform.Rotate(new Vector3(0,Random.Range(0,360f),0));
				}

				
				// Update is called once per frame
				void Update () {
						// Scaled by deltaTime, so speed is in degrees per second around the Y
						// axis.
						transform.Rotate(new Vector3(0,speed*Time.deltaTime,0));
				}
}
