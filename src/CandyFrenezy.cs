/*
 * Spawns only the candies not yet collected on the current level.
 */
using UnityEngine;

public class CandyFrenezy : Frenezy {

				void Start () {

							collected_id = AchivmentList.CANDY_FRENEZY + EventFrenezyElement.LEVEL + Application.loadedLevel;
							collected_elements =  get_collected_ammount(collected_id);
							// Skips the first collected slots: with 3 collected and 5 slots, only
							// slots 3 and 4 spawn.
							for(int i = collected_elements; i < myfrenezy.Length; i++){
									myfrenezy[i].GetComponent<EventCandyFrenezyElement>().instanciate_element();
							}
				}
}
