/*
 * Turns the four gold-collected notifications into a stored PlayerPrefs flag and an immediate
 * unlock on the games service; any other notification falls through the switch and is ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementCash : Observer {

	private Dictionary<string,string> _aList;

		public AchievementCash(Dictionary<string, string> aList) : base(aList)
		{
			this._aList = aList;

		}
		
		public override void onNotify(string evento)
		{ bool didAchieve = false;
			switch(evento)
			{
				case AchivmentList.GOLD_A_COLLECTED: didAchieve = true; break;
				case AchivmentList.GOLD_B_COLLECTED: didAchieve = true; break;
				case AchivmentList.GOLD_C_COLLECTED: didAchieve = true; break;
				case AchivmentList.GOLD_D_COLLECTED: didAchieve = true; break;
		
			}
		
			if(didAchieve)
			{
						// The flag is written before the unlock, so a failed call still leaves it
						// for the startup replay; an ID missing from _aList also ends in the
						// catch.
						PlayerPrefs.SetInt(evento, 1);				
						try{
							GoogleGamesBinding.DoUnlockAchievementImmediate(_aList[evento]);
						}catch{
						Debug.Log("offline connection");}
				
			}
				
		}
		
		
		
}
