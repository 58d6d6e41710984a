/*
 * Creates one shared environment on first use; its scene manager is loaded from the "GameConfig"
 * configuration.
 */
using UnityEngine;

public class SMGameEnvironment {

	private static SMGameEnvironment instance;

	private SMSceneManager sceneManager;
	
	public SMGameEnvironment ()
	{	
		sceneManager = new SMSceneManager(SMSceneConfigurationLoader.LoadActiveConfiguration("GameConfig"));
		// Level progress is keyed by the configuration name read back from the scene manager.
		sceneManager.LevelProgress = new SMLevelProgress(sceneManager.ConfigurationName);
	}

	public static SMGameEnvironment Instance
	{
		get
		{	
			// create our singleton instance if necessary
			if(instance == null) 
			{
				instance = new SMGameEnvironment();
			}
			
			return instance;
		}
	}

	public SMSceneManager SceneManager{
			get {return sceneManager;}
	}
}
