/*
 * Builds a table of achievement, event and leaderboard IDs from an inline XML string, sorts the
 * entries into one dictionary per category and registers one observer per category on a single
 * subject. Game code calls doNotify with a key from AchivmentList, every observer sees it and acts
 * only on keys it knows. chec_unotified_achievements replays stored PlayerPrefs flags through the
 * same subject so achievements whose service call failed are sent again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class Achivment : Singleton<Achivment>{

	/// <summary>
	/// Each dictionary maps an XML name attribute, spelled like an AchivmentList constant, to the
	/// ID in the element text; each observer keeps a reference to one of them.
	/// </summary>
	private Dictionary<string,string> achivmentLevelStored = new Dictionary<string,string>();
	private Dictionary<string,string> achivmentStarStored = new Dictionary<string,string>();
	private Dictionary<string,string> achivmentCashStored = new Dictionary<string,string>();
	private Dictionary<string,string> eventsStored = new Dictionary<string,string>();
	private Dictionary<string,string> leaderboardStored = new Dictionary<string,string>();
	private Dictionary<string,string> achievemnetFrenezy = new Dictionary<string,string>();
	/// <summary>
	/// The one subject here; observers hear each notification in the order the constructor adds
	/// them.
	/// </summary>
	private AchivmentSubject achivments = new AchivmentSubject();

	protected Achivment()
	{
		//extract the counterpart of the string.xml file
		XmlDocument resources = new XmlDocument();
		// LoadXml throws on malformed markup and nothing here catches it, so an edit that breaks
		// the string fails the constructor.
		resources.LoadXml(
			"<resources>" +
			//level completed definitions
			"<string name=\"achievement_level_1_completed\">ACHIEVEMENT_ID_LEVEL_1</string>" +
			"<string name=\"achievement_level_2_completed\">ACHIEVEMENT_ID_LEVEL_2</string>" +
			"<string name=\"achievement_level_3_completed\">ACHIEVEMENT_ID_LEVEL_3</string>" +
			"<string name=\"achievement_level_4_completed\">ACHIEVEMENT_ID_LEVEL_4</string>" +
			"<string name=\"achievement_level_5_completed\">ACHIEVEMENT_ID_LEVEL_5</string>" +
			"<string name=\"achievement_level_6_completed\">ACHIEVEMENT_ID_LEVEL_6</string>" +
			"<string name=\"achievement_level_7_completed\">ACHIEVEMENT_ID_LEVEL_7</string>" +
			"<string name=\"achievement_level_8_completed\">ACHIEVEMENT_ID_LEVEL_8</string>" +
			"<string name=\"achievement_level_9_completed\">ACHIEVEMENT_ID_LEVEL_9</string>" +
			"<string name=\"achievement_level_10_completed\">ACHIEVEMENT_ID_LEVEL_10</string>" +
			"<string name=\"achievement_all_levels_done\">ACHIEVEMENT_ID_ALL_LEVELS</string>" +
			"<string name=\"achievement_tutorial_completed\">ACHIEVEMENT_ID_TUTORIAL</string>" +
			//3 stars completed 
			"<string name=\"achievement_3_stars__1\">ACHIEVEMENT_ID_STARS_1</string>" +
			"<string name=\"achievement_3_stars__2\">ACHIEVEMENT_ID_STARS_2</string>" +
			"<string name=\"achievement_3_stars__3\">ACHIEVEMENT_ID_STARS_3</string>" +
			"<string name=\"achievement_3_stars__4\">ACHIEVEMENT_ID_STARS_4</string>" +
			"<string name=\"achievement_3_stars__5\">ACHIEVEMENT_ID_STARS_5</string>" +
			"<string name=\"achievement_3_stars__6\">ACHIEVEMENT_ID_STARS_6</string>" +
			"<string name=\"achievement_3_stars__7\">ACHIEVEMENT_ID_STARS_7</string>" +
			"<string name=\"achievement_3_stars__8\">ACHIEVEMENT_ID_STARS_8</string>" +
			"<string name=\"achievement_3_stars__9\">ACHIEVEMENT_ID_STARS_9</string>" +
			"<string name=\"achievement_3_stars__10\">ACHIEVEMENT_ID_STARS_10</string>" +
			"<string name=\"achievement_3_stars__all\">ACHIEVEMENT_ID_STARS_ALL</string>" +
			//frenezy achievements
			"<string name=\"achievement_candy_frenezy\">ACHIEVEMENT_ID_CANDY_FRENEZY</string>" +
			"<string name=\"achievement_balls_frenezy\">ACHIEVEMENT_ID_BALLS_FRENEZY</string>" +
			//gold achievements
			"<string name=\"achievement_500_of_gold\">ACHIEVEMENT_ID_GOLD_500</string>" +
			"<string name=\"achievement_2500_of_gold\">ACHIEVEMENT_ID_GOLD_2500</string>" +
			"<string name=\"achievement_10000_of_gold\">ACHIEVEMENT_ID_GOLD_10000</string>" +
			"<string name=\"achievement_25000_of_gold\">ACHIEVEMENT_ID_GOLD_25000</string>" +
			//leaderboards
			"<string name=\"leaderboard_score_table\">LEADERBOARD_ID_SCORE_TABLE</string>" +
			//recolected medicie tube
			"<string name=\"event_get_the_medicine\">EVENT_ID_MEDICINE</string>" +
			"</resources>");

		// Each entry is tested against every category substring; for the keys above the tests do
		// not overlap, so each lands in one dictionary, and a key matching none is dropped. A
		// repeated name overwrites the earlier value through the indexer instead of throwing as
		// Add would.
		foreach(XmlElement entry in resources.GetElementsByTagName("string"))
		{
			// GetNamedItem returns null for an element without a name attribute, and reading
			// InnerText then throws.
			string key = entry.Attributes.GetNamedItem("name").InnerText;
			if(key.Contains("achievement_level") || key.Contains("achievement_all_levels") || key.Contains("achievement_tutorial"))
			{
				achivmentLevelStored[key] = entry.InnerText;
			}
			if(key.Contains("achievement_3_stars"))
			{
				achivmentStarStored[key] = entry.InnerText;
			}
			if(key.Contains("_of_gold"))
			{
				achivmentCashStored[key] = entry.InnerText;
			}
			// The substring event does not occur inside achievement, so only event keys reach this
			// branch.
			if(key.Contains("event"))
			{
				eventsStored[key] = entry.InnerText;
			}
			if(key.Contains("leaderboard"))
			{
				leaderboardStored[key] = entry.InnerText;
			}
			if(key.Contains("_frenezy"))
			{
				achievemnetFrenezy[key] = entry.InnerText;
			}
		}

		// Each observer gets its category dictionary by reference, already filled by the loop
		// above.
		achivments.addObserver(new AchievementLevel(achivmentLevelStored));
		achivments.addObserver(new AchievementStars(achivmentStarStored));
		achivments.addObserver(new AchievementCash(achivmentCashStored));
		achivments.addObserver(new AchievementFrenezy(achievemnetFrenezy));
		achivments.addObserver(new EventGameList(eventsStored));
		achivments.addObserver(new LeaderboardList(leaderboardStored));
	}

						private static Achivment Instance
						{
									get
									{
												return null;
									}
						}

						/// <summary>
						/// Called from AchievmentManager.Awake at startup. Each check re-notifies
						/// only keys whose flag is 1, and the observer that knows the key sets it
						/// again and retries its call. The ten star flags are checked before
						/// STARS_ALL_COMPLETED, and the list covers gold, star, level and tutorial
						/// keys.
						/// </summary>
						public void chec_unotified_achievements()
						{
									check(AchivmentList.GOLD_A_COLLECTED);
									check(AchivmentList.GOLD_B_COLLECTED);
									check(AchivmentList.GOLD_C_COLLECTED);
									check(AchivmentList.GOLD_D_COLLECTED);
									check(AchivmentList.STARS_3_1_COMPLETED);
									check(AchivmentList.STARS_3_2_COMPLETED);
						            check(AchivmentList.STARS_3_3_COMPLETED);
									check(AchivmentList.STARS_3_4_COMPLETED);
									check(AchivmentList.STARS_3_5_COMPLETED);
									check(AchivmentList.STARS_3_6_COMPLETED);
									check(AchivmentList.STARS_3_7_COMPLETED);
									check(AchivmentList.STARS_3_8_COMPLETED);
									check(AchivmentList.STARS_3_9_COMPLETED);
									check(AchivmentList.STARS_3_10_COMPLETED);
									check(AchivmentList.LEVEL_1_COMPLETED);
									check(AchivmentList.LEVEL_2_COMPLETED);
									check(AchivmentList.LEVEL_3_COMPLETED);
									check(AchivmentList.LEVEL_4_COMPLETED);
									check(AchivmentList.LEVEL_5_COMPLETED);
									check(AchivmentList.LEVEL_6_COMPLETED);
									check(AchivmentList.LEVEL_7_COMPLETED);
									check(AchivmentList.LEVEL_8_COMPLETED);
									check(AchivmentList.LEVEL_9_COMPLETED);
									check(AchivmentList.LEVEL_10_COMPLETED);
									check(AchivmentList.LEVEL_TUTORIAL_COMPLETED);
									check(AchivmentList.STARS_ALL_COMPLETED);
									check(AchivmentList.ALL_LEVELS_DONE);
		}


		/// <summary>
		/// sets the latest state of the achievements, to recover the once done on offline mode
		/// </summary>
		/// <param name="evento">Evento.</param>
		private void check(string evento)
		{
			// PlayerPrefs.GetInt returns 0 for a key never stored, so unearned achievements are
			// skipped.
			if(PlayerPrefs.GetInt(evento) == 1)
			{
				achivments.onNotify(evento);
			}
		}

		/// <summary>
		/// Dos the notify.
		/// </summary>
		/// <param name="evento">Evento.</param>
		public void doNotify(string evento)
		{
			// Broadcasts the key unchanged to all six observers; a key none of them matches has no
			// effect.
			achivments.onNotify(evento);
		}

		/// <summary>
		/// Only writes a log line; the dictionaries and observers are already built by the
		/// constructor.
		/// </summary>
		public void generate(){Debug.Log("loading achievements....");}
}
