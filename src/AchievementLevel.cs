/*
 * Handles the level-completion notifications: a matching event sets its PlayerPrefs flag and
 * unlocks the games-service achievement whose ID _aList holds under the same key; unmatched events
 * do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementLevel : Observer {
	
		protected Dictionary<string,string> _aList;
		/// <summary>
		/// aList receives only the level, all-levels and tutorial keys sorted out by Achivment's
		/// constructor, which are exactly the keys this switch matches.
		/// </summary>
		public AchievementLevel(Dictionary<string, string> aList) : base(aList)
		{
						this._aList = aList;
		}

		/// <summary>
		/// Handles levels 1 to 10, all levels done and the tutorial completed.
		/// </summary>
		public override void onNotify(string evento)
		{ bool didAchieve = false;
				switch(evento)
				{
						case AchivmentList.LEVEL_1_COMPLETED: didAchieve = true; break;
						case AchivmentList.LEVEL_2_COMPLETED: didAchieve = true; break;
						case AchivmentList.LEVEL_3_COMPLETED: didAchieve = true; break;
						case AchivmentList.LEVEL_4_COMPLETED: didAchieve = true; break;
						case AchivmentList.LEVEL_5_COMPLETED: didAchieve = true; break;
						case AchivmentList.LEVEL_6_COMPLETED: didAchieve = true; break;
						case AchivmentList.LEVEL_7_COMPLETED: didAchieve = true; break;
						case AchivmentList.LEVEL_8_COMPLETED: didAchieve = true; break;
						case AchivmentList.LEVEL_9_COMPLETED: didAchieve = true; break;
						case AchivmentList.LEVEL_10_COMPLETED: didAchieve = true; break;
						case AchivmentList.ALL_LEVELS_DONE: didAchieve = true; break;
						case AchivmentList.LEVEL_TUTORIAL_COMPLETED: didAchieve = true; break;
				
				}
		
				if(didAchieve){
						// Set before the unlock so that a failed call is sent again by the startup
						// replay, which reads this flag.
						PlayerPrefs.SetInt(evento, 1);
						try{
							GoogleGamesBinding.DoUnlockAchievementImmediate(_aList[evento]);
						}catch{
							Debug.Log("save the achievent offline");
						}
						
				}

		}
		
		
		
				
}
