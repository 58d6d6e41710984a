using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Collectible: on pickup a floating label plays, and when its tween ends both the object and the
/// label are destroyed.
/// </summary>
public class ItemEvent : MonoBehaviour {

				#region options
				protected const string JUGADOR_TAG = "Jugador";
				public GameObject label;
				protected GameObject _label;
				protected UILabel _textlabel;
				protected TweenPosition _tweenPosition;
		
				protected int current;
				protected string _code;
				#endregion



				/// <summary>
				/// Generate items
				/// </summary>
				public void generate(string code)
				{	// instanciate
						_label = (GameObject)Instantiate(label, Vector3.zero, Quaternion.identity);
						  // access to the UI label
						_textlabel = _label.GetComponent<UILabel>();
						// set the defaul behaviour
						_tweenPosition = _label.GetComponent<TweenPosition>();
						// define the behaviour when a label is finished
						List<EventDelegate> OnFinishedEvents = new List<EventDelegate>();
						// item() runs when the tween finishes, removing this object and its label
						// copy.
						OnFinishedEvents.Add( new EventDelegate(item ) );
						// set the callback method for the tween position
						_tweenPosition.onFinished = OnFinishedEvents;
						// define an item code;
						_code = code;
						
				}

				/// <summary>
				/// Colleceted the specified item.
				/// </summary>
				/// <param name="item">Item.</param>
				protected void colleceted(string item)
				{ // play animation
						_textlabel.enabled = true;
						_tweenPosition.enabled = true;
						
						// disable collider
						collider.enabled = false;
						// disable renderer
						renderer.enabled = false;
						// increment collected ball
						int latest =  PlayerPrefs.GetInt(item + EventFrenezyElement.LEVEL + Application.loadedLevel);
						// Per-level counter key, e.g. achievement_candy_frenezy + LEVEL + 3;
						// CandyFrenezy reads this same key to skip collected candies.
						PlayerPrefs.SetInt(item + EventFrenezyElement.LEVEL + Application.loadedLevel, latest+ 1);
						// set collected ball for level
						PlayerPrefs.SetInt(_code , 1);
						// Adds each level's count for build indices 1 to 10 to current; e.g. 2 on
						// level 1 and 3 on level 10 add 5.
						for(int i = 1;i <= 10 ; i++){
									current += PlayerPrefs.GetInt(item + EventFrenezyElement.LEVEL +  i);
						}
					  
				}



				/// <summary>
				/// The player's touch collects the item under its frenzy name, shows how many of that
				/// kind are collected on the floating label and steps the frenzy achievement.
				/// </summary>
				protected void pickUp(Collider other, string item, int total)
				{
						if(other.tag == JUGADOR_TAG){
									colleceted(item);
									_textlabel.text = current.ToString() + "/" + total.ToString();
									Singleton<Achivment>.Instance.doNotify(item);
						}
				}

				/// <summary>
				/// Item this instance.
				/// </summary>
				public void item()
				{
						// apaguese
						_label.GetComponent<UILabel>().enabled = false;
						_label.GetComponent<TweenPosition>().enabled = false;
						// destroy
						Destroy (gameObject);
						// Destroy takes effect at the end of the frame, so the component and then
						// its GameObject are removed together after this call.
						Destroy (_textlabel);
						Destroy (_label);
				}
}
