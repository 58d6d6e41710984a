/*
 * Spawns this slot's ball only while the current level's ball flag is still 0.
 */
using UnityEngine;

public class EventBallFrenezyElement : EventFrenezyElement {

	public string parnetCode = "current_ball_";

	public void instanciate_element()
	{
		// On level 3 this gives current_ball_3, the key later passed to the ball's generate.
		parnetCode += Application.loadedLevel;
		if(PlayerPrefs.GetInt(parnetCode) == 0){
			instanciateElement();
			_element_instance.GetComponent<Ball>().label = achivementInfolabel;
			_element_instance.GetComponent<Ball>().generate(parnetCode);
		}
	}
}
