using UnityEngine;

/// <summary>
/// A ball of the ball frenzy: the player's touch collects it, shows the count on its floating
/// label and steps the frenzy achievement.
/// </summary>
public class Ball : ItemEvent
{
	void OnTriggerEnter(Collider otro)
	{
		if (otro.tag == JUGADOR_TAG)
		{
			colleceted(AchivmentList.BALL_FRENEZY);
			_textlabel.text = current.ToString() + "/" + AchivmentList.BALL_FRENEZY_TOTAL.ToString();
			Singleton<Achivment>.Instance.doNotify(AchivmentList.BALL_FRENEZY);
		}
	}
}
