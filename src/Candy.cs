using UnityEngine;

/// <summary>
/// A candy of the candy frenzy, collected by the player's touch.
/// </summary>
public class Candy : ItemEvent
{
	void OnTriggerEnter(Collider otro)
	{
		pickUp(otro, AchivmentList.CANDY_FRENEZY, AchivmentList.CANDY_FRENEZY_TOTAL);
	}
}
