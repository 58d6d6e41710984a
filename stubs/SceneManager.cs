// Stand-in for the scene manager package (SM*): a load goes through Application.LoadLevel; the
// named transition is accepted and not drawn.
using UnityEngine;

public class SMSceneConfiguration
{
    public readonly string name;
    public SMSceneConfiguration(string name) { this.name = name; }
}

public static class SMSceneConfigurationLoader
{
    public static SMSceneConfiguration LoadActiveConfiguration(string name) => new SMSceneConfiguration(name);
}

public class SMLevelProgress
{
    public SMLevelProgress(string configurationName) { }
}

public class SMSceneManager
{
    readonly SMSceneConfiguration configuration;
    public SMSceneManager(SMSceneConfiguration configuration) { this.configuration = configuration; }
    public string ConfigurationName => configuration.name;
    public SMLevelProgress LevelProgress { get; set; }
    public void LoadLevel(string level, string transition) => Application.LoadLevel(level);
    public void LoadScreen(string screen, string transition) => Application.LoadLevel(screen);
}
