/*
 * The prefix returns false, so MusicBoxTrap.MusicBoxStart never runs; the instance is unused.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(MusicBoxTrap), "MusicBoxStart")]
public static class MusicBoxTrapMusicBoxStart
{
    public static bool Prefix(MusicBoxTrap __instance)
    {
        return false;
    }
}
