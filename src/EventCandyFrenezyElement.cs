/*
 * Spawns a candy unconditionally; which slots spawn is decided by CandyFrenezy's start index.
 */
using UnityEngine;

public class EventCandyFrenezyElement : EventFrenezyElement{

				public void instanciate_element()
				{
								instanciateElement();
								_element_instance.GetComponent<Candy>().label = achivementInfolabel;
								_element_instance.GetComponent<Candy>().generate("noCode");

				}

}
