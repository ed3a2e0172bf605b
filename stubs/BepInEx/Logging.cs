// Stand-in for BepInEx.Logging's ManualLogSource.
namespace BepInEx.Logging;

public class ManualLogSource
{
    public ManualLogSource(string sourceName)
    {
    }
}
