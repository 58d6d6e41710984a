using UnityEngine;

/// <summary>
/// A ball of the ball frenzy, collected by the player's touch.
/// </summary>
public class Ball : ItemEvent
{
	void OnTriggerEnter(Collider otro)
	{
		pickUp(otro, AchivmentList.BALL_FRENEZY, AchivmentList.BALL_FRENEZY_TOTAL);
	}
}
