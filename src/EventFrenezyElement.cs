/*
 * Base for frenzy slots: clones the element prefab, parents it under this slot and moves it to the
 * slot's world position.
 */
using UnityEngine;

public class EventFrenezyElement : MonoBehaviour {

				/// <summary>
				/// Joins a frenzy key and a level index into per-level counter keys in PlayerPrefs.
				/// </summary>
				public static readonly string LEVEL = "Level_achivment_frenezy";

				public GameObject achivementInfolabel;
				public GameObject element;
				protected GameObject _element_instance;

				protected void instanciateElement()
				{
								// instanciate element
								_element_instance = (GameObject) Instantiate(element, element.transform.position, Quaternion.identity);
								// attach element
								_element_instance.transform.parent = transform;
								// reposition
								_element_instance.transform.position = transform.position;
				}
}
