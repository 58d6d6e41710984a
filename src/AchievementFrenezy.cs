/*
 * Steps the candy and ball frenzy achievements by one on each matching notification, after setting
 * that event's flag; a failed increment is only logged, and other events are ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementFrenezy : Observer {

	private Dictionary<string,string> _aList;
	public AchievementFrenezy(Dictionary<string, string> aList) : base(aList)
	{
		this._aList = aList;
	}
	public override void onNotify(string evento)
	{ 
			switch(evento){
						
										case AchivmentList.CANDY_FRENEZY: 
													PlayerPrefs.SetInt(evento, 1);
													try{
															// One notification is one step, so n pickups send n
															// increments.
															GoogleGamesBinding.DoIncrementAchievementImmediate(_aList[evento],1);
													}catch{
															Debug.Log("android connection error");
													}
													break;
									
										case AchivmentList.BALL_FRENEZY: 
										PlayerPrefs.SetInt(evento, 1);				
										try{
												GoogleGamesBinding.DoIncrementAchievementImmediate(_aList[evento],1);
										}catch{
												Debug.Log("android connection error");
										}
										break;
			}
	}
}
