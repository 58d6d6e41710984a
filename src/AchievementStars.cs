/*
 * Handles three-star notifications for levels 1 to 10 and the all-stars one. Each match sets its
 * flag, then the ten per-level flags are read back; when all ten are set it unlocks the all-stars
 * and level-10 achievements, otherwise only the achievement for the event itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementStars : Observer {

	private Dictionary<string,string> _aList;
	public AchievementStars(Dictionary<string, string> aList) : base(aList)
	{
		this._aList = aList;
	}
	public override void onNotify(string evento)
	{ 
		bool didAchieve = false,allThreeStars = false;
		switch(evento){
			case AchivmentList.STARS_3_1_COMPLETED: didAchieve = true; break;
			case AchivmentList.STARS_3_2_COMPLETED: didAchieve = true; break;
			case AchivmentList.STARS_3_3_COMPLETED: didAchieve = true; break;
			case AchivmentList.STARS_3_4_COMPLETED: didAchieve = true; break;
			case AchivmentList.STARS_3_5_COMPLETED: didAchieve = true; break;
			case AchivmentList.STARS_3_6_COMPLETED: didAchieve = true; break;
			case AchivmentList.STARS_3_7_COMPLETED: didAchieve = true; break;
			case AchivmentList.STARS_3_8_COMPLETED: didAchieve = true; break;
			case AchivmentList.STARS_3_9_COMPLETED: didAchieve = true; break;
			case AchivmentList.STARS_3_10_COMPLETED: didAchieve = true; break;
			case AchivmentList.STARS_ALL_COMPLETED: didAchieve = true; break;
		}
		
		if(didAchieve){
			// The flag is written before the read-back, so the event that fills the last gap sees
			// all ten: with levels 1 to 9 already at 1, STARS_3_10_COMPLETED makes allThreeStars
			// true.
			PlayerPrefs.SetInt(evento, 1);		    	
			// GetInt gives 0 for a key never stored, so an unplayed level keeps allThreeStars
			// false, and the && chain stops reading flags after the first one that fails.
			allThreeStars = PlayerPrefs.GetInt(AchivmentList.STARS_3_1_COMPLETED) == 1;
			allThreeStars = allThreeStars && PlayerPrefs.GetInt(AchivmentList.STARS_3_2_COMPLETED) == 1;
			allThreeStars = allThreeStars && PlayerPrefs.GetInt(AchivmentList.STARS_3_3_COMPLETED) == 1;
			allThreeStars = allThreeStars && PlayerPrefs.GetInt(AchivmentList.STARS_3_4_COMPLETED) == 1;
			allThreeStars = allThreeStars && PlayerPrefs.GetInt(AchivmentList.STARS_3_5_COMPLETED) == 1;
			allThreeStars = allThreeStars && PlayerPrefs.GetInt(AchivmentList.STARS_3_6_COMPLETED) == 1;
			allThreeStars = allThreeStars && PlayerPrefs.GetInt(AchivmentList.STARS_3_7_COMPLETED) == 1;
			allThreeStars = allThreeStars && PlayerPrefs.GetInt(AchivmentList.STARS_3_8_COMPLETED) == 1;
			allThreeStars = allThreeStars && PlayerPrefs.GetInt(AchivmentList.STARS_3_9_COMPLETED) == 1;
			allThreeStars = allThreeStars && PlayerPrefs.GetInt(AchivmentList.STARS_3_10_COMPLETED) == 1;
			
			// allThreeStars is true only when all ten levels have their three-star flag; then the
			// all-stars and level-10 achievements are unlocked in place of evento.
			// If the first unlock throws, the second is skipped.
			if(allThreeStars){
						try{
							GoogleGamesBinding.DoUnlockAchievementImmediate(_aList[AchivmentList.STARS_ALL_COMPLETED]);
							GoogleGamesBinding.DoUnlockAchievementImmediate(_aList[AchivmentList.STARS_3_10_COMPLETED]);
						}catch{Debug.Log("android connection error, save achievement offilne");}
			}
							else{
							// A notification for STARS_ALL_COMPLETED also takes this path while
							// the ten flags are incomplete, because its own flag is not among
							// those read above.
							try{
									GoogleGamesBinding.DoUnlockAchievementImmediate(_aList[evento]);
							}catch{ Debug.Log("android connection error"); }
			}
		}
		
	}
}
