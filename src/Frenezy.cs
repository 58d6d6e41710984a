/*
 * Base for frenzy spawners; a collected count reads 0 for a key never stored.
 */
using UnityEngine;

public class Frenezy : MonoBehaviour {

				public GameObject[] myfrenezy;
				protected int collected_elements;
				protected string collected_id;
				protected int get_collected_ammount(string id)
				{
								return PlayerPrefs.GetInt(id);
				}
}
