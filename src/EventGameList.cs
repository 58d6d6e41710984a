/*
 * Records the medicine event as a PlayerPrefs flag only, with no games-service call; every other
 * event is ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventGameList : Observer {

		private Dictionary<string,string> _aList;
		
				public EventGameList(Dictionary<string, string> aList) : base(aList)
				{
								this._aList = aList;					
				}

				public override void onNotify(string evento)
				{ 
						bool didAchieve = false;
						switch(evento) {
										case AchivmentList.EVENT_MEDICINE: didAchieve = true; break;

						}
					
						if(didAchieve){
									PlayerPrefs.SetInt(evento, 1);
					}
		
				}
}
