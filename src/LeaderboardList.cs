/*
 * On the leaderboard notification, submits the current gold balance as the score; other events are
 * ignored and a failed submit is only logged.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeaderboardList : Observer {

				private Dictionary<string,string> _aList;
				
				public LeaderboardList(Dictionary<string, string> aList) : base(aList)
				{
								this._aList = aList;					
				}

				public override void onNotify(string evento)
				{ 
						bool didAchieve = false;
						switch(evento) {
										case AchivmentList.LEADERBOARD_SCORE_1: didAchieve = true; break;
						}
		
						if(didAchieve){
									decimal goldCollected =  Unibiller.GetCurrencyBalance("gold");			
									try{
											// The cast to long drops the fraction: 2500.7 gold
											// submits 2500.
											GoogleGamesBinding.DoSubmitScore(_aList[evento], (long)goldCollected);
									}catch{ Debug.Log("not coneced"); }
									
						}
								
				}
}
