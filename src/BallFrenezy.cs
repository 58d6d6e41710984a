/*
 * Spawns every ball slot on start; each slot checks its own collected flag.
 */
using UnityEngine;

public class BallFrenezy : Frenezy {

				void Start () {
					for(int i = 0; i < myfrenezy.Length; i++)
					{
						myfrenezy[i].GetComponent<EventBallFrenezyElement>().instanciate_element();
					}
				}
}
