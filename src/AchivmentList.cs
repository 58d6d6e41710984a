/*
 * Holds the string keys shared by the achievement code: each is a name in Achivment's XML table, a
 * switch case in an observer and a PlayerPrefs flag key, so a changed value must be matched in all
 * three places. Also holds frenzy totals and gold amounts as numbers.
 */
using UnityEngine;

public class AchivmentList {
									#region Achivments
									// levels completion
									public const string LEVEL_1_COMPLETED = "achievement_level_1_completed";
			          				public const string LEVEL_2_COMPLETED = "achievement_level_2_completed";
			         				public const string LEVEL_3_COMPLETED = "achievement_level_3_completed";
									public const string LEVEL_4_COMPLETED = "achievement_level_4_completed";
									public const string LEVEL_5_COMPLETED = "achievement_level_5_completed";
									public const string LEVEL_6_COMPLETED = "achievement_level_6_completed";
									public const string LEVEL_7_COMPLETED = "achievement_level_7_completed";
									public const string LEVEL_8_COMPLETED = "achievement_level_8_completed";
									public const string LEVEL_9_COMPLETED = "achievement_level_9_completed";
									public const string LEVEL_10_COMPLETED = "achievement_level_10_completed";
									public const string LEVEL_TUTORIAL_COMPLETED = "achievement_tutorial_completed";
									/// <summary>
									/// Replayed last in chec_unotified_achievements, after the
									/// per-level and star keys.
									/// </summary>
									public const string ALL_LEVELS_DONE = "achievement_all_levels_done";

									// 3 stars collection
									public const string STARS_3_1_COMPLETED = "achievement_3_stars__1";
									public const string STARS_3_2_COMPLETED = "achievement_3_stars__2";
									public const string STARS_3_3_COMPLETED = "achievement_3_stars__3";
									public const string STARS_3_4_COMPLETED = "achievement_3_stars__4";
									public const string STARS_3_5_COMPLETED = "achievement_3_stars__5";
									public const string STARS_3_6_COMPLETED = "achievement_3_stars__6";
									public const string STARS_3_7_COMPLETED = "achievement_3_stars__7";
									public const string STARS_3_8_COMPLETED = "achievement_3_stars__8";
									public const string STARS_3_9_COMPLETED = "achievement_3_stars__9";
									/// <summary>
									/// Besides its own notification, this achievement is unlocked
									/// whenever all ten star flags are set.
									/// </summary>
									public const string STARS_3_10_COMPLETED = "achievement_3_stars__10";
									/// <summary>
									/// Not among the ten flags AchievementStars reads back; it is
									/// unlocked once those ten are all 1.
									/// </summary>
									public const string STARS_ALL_COMPLETED = "achievement_3_stars__all";
				
	
	
								//frenezy achivement definitions
								public const string CANDY_FRENEZY = "achievement_candy_frenezy";
								/// <summary>
								/// Frenzy keys also begin the per-level counter keys built with
								/// EventFrenezyElement.LEVEL and the level index.
								/// </summary>
								public const string BALL_FRENEZY = "achievement_balls_frenezy";
								public const int CANDY_FRENEZY_TOTAL = 50;
								public const int BALL_FRENEZY_TOTAL = 50;
	
	
	
								// gold collection
								public static readonly decimal GOLDA_A_AMOUNT = 500;
								/// <summary>
								/// Gold amounts are decimal, the type of the currency balance read
								/// in LeaderboardList; each amount matches the number in one
								/// GOLD_*_COLLECTED key.
								/// </summary>
								public static readonly decimal GOLDA_B_AMOUNT = 2500;
								public static readonly decimal GOLDA_C_AMOUNT = 10000;
								public static readonly decimal GOLDA_D_AMOUNT = 25000;

								public const string GOLD_A_COLLECTED = "achievement_500_of_gold";
								public const string GOLD_B_COLLECTED = "achievement_2500_of_gold";
								public const string GOLD_C_COLLECTED = "achievement_10000_of_gold";
								public const string GOLD_D_COLLECTED = "achievement_25000_of_gold";
									
    							
									// leaderboars
									public const string LEADERBOARD_SCORE_1 =  "leaderboard_score_table";
									#endregion
				
	
	
				
				
				
				
									#region Events
		
		
									// complete events
								public const string EVENT_MEDICINE =  "event_medicine";
									#endregion
				
	
				
				
				
}
