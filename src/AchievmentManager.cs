using UnityEngine;

/// <summary>
/// Reuses the Achivment component on the singleton object, adding one only when it is absent.
/// </summary>
public class AchievmentManager : Singleton<Achivment> {
						
						//////////////////////
						// achieve definitions
						///////////////////
	public Achivment achievement;
						

						void Awake()
						{
							achievement = Singleton<Achivment>.Instance.GetOrAddComponent<Achivment>();
							// Sends again what was earned while the games service was offline.
							achievement.chec_unotified_achievements();
						}
						
						protected AchievmentManager(){}
}
