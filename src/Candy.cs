using UnityEngine;

/// <summary>
/// A candy of the candy frenzy: the player's touch collects it, shows the count on its floating
/// label and steps the frenzy achievement.
/// </summary>
public class Candy : ItemEvent
{
	void OnTriggerEnter(Collider otro)
	{
		if (otro.tag == JUGADOR_TAG)
		{
			colleceted(AchivmentList.CANDY_FRENEZY);
			_textlabel.text = current.ToString() + "/" + AchivmentList.CANDY_FRENEZY_TOTAL.ToString();
			Singleton<Achivment>.Instance.doNotify(AchivmentList.CANDY_FRENEZY);
		}
	}
}
