/*
 * Harmony prefixes run before AudioSource playback calls and cancel the call when a clip involved
 * in it has a name on a fixed mute list. Each prefix handles every clip it can reach (the source's
 * assigned clip, and any source or clip argument) the same way. CheckIfMute decides whether that
 * clip may play, and CheckIfReplace may swap the clip out, though for now it returns the same
 * clip. The results are combined with AND, so one muted clip stops the whole call, because a
 * Harmony prefix that returns false skips the original method. No state is kept between calls.
 */
using System.Linq;
using HarmonyLib;
using UnityEngine;

namespace EpiVision.Patches
{
    /// <summary>
    /// The class-level attribute names AudioSource as the target type, so each method-level
    /// HarmonyPatch attribute below only gives a method name and its argument types; the empty
    /// array stands for the parameterless Play().
    /// </summary>
    [HarmonyPatch(typeof(AudioSource))]
    internal class AudioSourcePatch
    {
        /// <summary>
        /// Covers the direct play calls, where only the source's own assigned clip can be checked;
        /// Harmony fills __instance with the AudioSource being played.
        /// </summary>
        [HarmonyPrefix]
        [HarmonyPatch("Play", [typeof(double)])]
        [HarmonyPatch("Play", [])]
        [HarmonyPatch("Play", [typeof(ulong)])]
        [HarmonyPatch("PlayDelayed", [typeof(float)])]
        [HarmonyPatch("PlayScheduled", [typeof(double)])]
        public static bool Play_Patch(AudioSource __instance)
        {
            // Starts as true so that a missing source or a source with no clip plays as it would
            // without the patch.
            bool play = true;

            // Unity's overloaded comparison also treats a destroyed object as null, so clips on
            // destroyed sources are not inspected.
            if (__instance != null && __instance.clip != null)
            {
                // The mute decision uses the name before any replacement, so a listed clip is
                // muted even if a replacement would have a different name.
                play = CheckIfMute(__instance.clip.name);
                // Writes the result back to the source's clip property on every call, even when
                // CheckIfReplace returns the same clip.
                __instance.clip = CheckIfReplace(__instance.clip.name, __instance.clip);
            }

            // Returning false skips Unity's Play entirely; for example, a source whose clip is
            // named "fridge loop" stays silent.
            return play;
        }

        /// <summary>
        /// Targets the internal helper behind one-shot playback, which receives the source and clip
        /// as arguments; ref lets a replaced clip reach the original method.
        /// </summary>
        [HarmonyPrefix]
        [HarmonyPatch("PlayOneShotHelper", [typeof(AudioSource), typeof(AudioClip), typeof(float)])]
        private static bool PlaySourceClip_Patch(AudioSource __instance, ref AudioSource source, ref AudioClip clip)
        {
            // One flag for each clip that can be checked, each defaulting to play so a null clip
            // never blocks the call.
            bool play = true;
            bool playSource = true;
            bool playClip = true;

            // The source's own assigned clip is checked here too, so a muted assigned clip also
            // cancels a one-shot of an unlisted clip.
            if (__instance != null && __instance.clip != null)
            {
                play = CheckIfMute(__instance.clip.name);
                __instance.clip = CheckIfReplace(__instance.clip.name, __instance.clip);
            }

            // The source argument's assigned clip is checked separately from __instance, because
            // __instance may be null here while the argument is set.
            if (source != null && source.clip != null)
            {
                playSource = CheckIfMute(source.clip.name);
                source.clip = CheckIfReplace(source.clip.name, source.clip);
            }

            // This is the clip the one-shot actually plays; because the parameter is ref,
            // assigning it changes what the original method receives.
            if (clip != null)
            {
                playClip = CheckIfMute(clip.name);
                clip = CheckIfReplace(clip.name, clip);
            }

            // Any single false cancels the call; for example, an unlisted assigned clip with clip
            // "grenade countdown" gives true && true && false, so the helper is skipped.
            return play && playSource && playClip;
        }

        /// <summary>
        /// Handles the internal helper used by delayed or scheduled playback, which receives the
        /// source as an argument.
        /// </summary>
        [HarmonyPrefix]
        [HarmonyPatch("PlayHelper", [typeof(AudioSource), typeof(ulong)])]
        private static bool PlaySource_Patch(AudioSource __instance, ref AudioSource source)
        {
            bool play = true;
            bool playSource = true;

            if (__instance != null && __instance.clip != null)
            {
                play = CheckIfMute(__instance.clip.name);
                __instance.clip = CheckIfReplace(__instance.clip.name, __instance.clip);
            }

            // Only the source's clip property is replaced; the ref source itself is never
            // reassigned, so the original runs on the same AudioSource.
            if (source != null && source.clip != null)
            {
                playSource = CheckIfMute(source.clip.name);
                source.clip = CheckIfReplace(source.clip.name, source.clip);
            }

            // Both the instance and argument checks must pass, so a muted clip found through
            // either path stops playback.
            return play && playSource;
        }

        /// <summary>
        /// For the static PlayClipAtPoint there is no instance, so the first block is skipped and
        /// only the clip argument decides; for PlayOneShot the source's assigned clip can also mute
        /// the call.
        /// </summary>
        [HarmonyPrefix]
        [HarmonyPatch("PlayOneShot", [typeof(AudioClip)])]
        [HarmonyPatch("PlayOneShot", [typeof(AudioClip), typeof(float)])]
        [HarmonyPatch("PlayClipAtPoint", [typeof(AudioClip), typeof(Vector3)])]
        [HarmonyPatch("PlayClipAtPoint", [typeof(AudioClip), typeof(Vector3), typeof(float)])]
        private static bool PlayClip_Patch(AudioSource __instance, ref AudioClip clip)
        {
            bool play = true;
            bool playClip = true;

            if (__instance != null && __instance.clip != null)
            {
                play = CheckIfMute(__instance.clip.name);
                __instance.clip = CheckIfReplace(__instance.clip.name, __instance.clip);
            }

            // A null clip leaves playClip true, so the original is left to handle the null
            // argument itself.
            if (clip != null)
            {
                playClip = CheckIfMute(clip.name);
                // Reassigning the ref parameter passes the possibly replaced clip on to
                // PlayOneShot or PlayClipAtPoint.
                clip = CheckIfReplace(clip.name, clip);
            }

            // For example, PlayOneShot of "geiger loop" on a source whose assigned clip is
            // unlisted returns true && false, and no sound is made.
            return play && playClip;
        }

        /// <summary>
        /// Returns the clip argument as it was given, so every caller's assignment leaves its clip
        /// unchanged; the name argument is not read.
        /// </summary>
        private static AudioClip CheckIfReplace(string name, AudioClip clip)
        {
            return clip;
        }

        /// <summary>
        /// Returns true when the clip may play, which is the inverse of list membership, so callers
        /// can use the result directly as the prefix's return value.
        /// </summary>
        private static bool CheckIfMute(string name)
        {
            // The array is rebuilt on every call and scanned in order, so each playback pays one
            // linear search over all entries; a name listed twice has no extra effect.
            string[] muteList =
            [
                // Checkpoint
                "extraction point locator ping",
                
                // Drone
                "Drone Close",
                
                // Fixer
                "menu truck engine loop",
                
                // Level Ambience
                "Ambience Loop Truck Driving",
                "Ambience Loop Arctic Outside",
                "Ambience Loop Arctic Default",
                "Ambience Loop Arctic Distant Mechanical",
                "Ambience Loop Manor Default",
                "Ambience Loop Wizard Default",
                "Ambience Loop Shop Default",
                "Ambience Loop Manor Outside",
                "Ambience Loop Manor Outside Creaky Metal",
                "Ambience Loop Museum2",
                "Ambience Loop Museum Maintenance Tunnel",

                // Loop Sounds
                "menu truck fire pass",
                "fire loop",
                "fridge loop",
                "prop loop furnace",
                "prop loop lab vat",
                
                // Other
                "snd_dirt_tracker_loop",
                "extraction point jingle 2 local",
                "extraction point jingle 2 global",
                "extraction point jingle complete 2 local",
                "extraction point jingle complete 2 global",
                "extraction point activate03",
                "msc player do not look at",
                "phys grabber off01",
                "Glass Liquid Big - Impact - Light01",
                "Glass Liquid Big - Impact - Light02",
                "Glass Liquid Big - Impact - Light03",
                "Glass Liquid Big - Impact - Medium01",
                "Glass Liquid Big - Impact - Medium02",
                "Glass Liquid Big - Impact - Medium03",
                "Glass Liquid Big - Impact - Heavy01",
                "Glass Liquid Big - Impact - Heavy02",
                "Glass Liquid Big - Impact - Heavy03",
                "Glass Liquid Big - Break - Medium01",
                "Glass Liquid Big - Break - Medium02",
                "Glass Liquid Big - Break - Medium03",
                "Glass Liquid Big - Break - Heavy01",
                "Glass Liquid Big - Break - Heavy02",
                "Glass Liquid Big - Break - Heavy03",
                "Glass Liquid Big - Destroy01",
                "Glass Liquid Big - Destroy02",
                "Metal hollow Big - Impact - Light01",
                "Metal hollow Big - Impact - Light02",
                "Metal hollow Big - Impact - Light03",
                "Metal hollow Big - Impact - Medium01",
                "Metal hollow Big - Impact - Medium02",
                "Metal hollow Big - Impact - Medium03",
                "Metal hollow Big - Impact - Heavy01",
                "Metal hollow Big - Impact - Heavy02",
                "Metal hollow Big - Impact - Heavy03",
                "Metal hollow Big - Break - Medium01",
                "Metal hollow Big - Break - Medium02",
                "Metal hollow Big - Break - Medium03",
                "Metal hollow Big - Break - Heavy01",
                "Metal hollow Big - Break - Heavy02",
                "Metal hollow Big - Break - Heavy03",
                "valuable hour glass loop",
                "valuable fan loop",
                
                // Enemy Beamer
                "enemy beamer laser grace01",
                "enemy beamer laser grace02",
                "enemy beamer laser grace03",
                "enemy beamer attack intro",
                "enemy beamer attack outro",
                "enemy beamer attack loop",
                "enemy beamer laser end",
                "enemy beamer laser end global",
                "enemy beamer laser hit start",
                "enemy beamer laser hit loop",
                "enemy beamer laser start",
                "enemy beamer laser start global",
                
                // Enemy Bowtie
                "enemy ceiling eye staring loop",
                "enemy bowtie scream loop",
                "enemy bowtie scream loop global",
                "enemy bowtie scream stop global",
                
                // Enemy Floater
                "enemy floater move long01",
                "enemy floater clap local",
                "enemy floater clap global",
                "enemy floater delay attack loop",
                "enemy floater attack up",
                "enemy floater attack up global",
                "enemy floater attack down",
                "enemy floater attack down global",
                "enemy floater move short01",
                "enemy floater move short02",
                "enemy floater move short03",
                "enemy floater move long01",
                "enemy floater move long02",
                "enemy floater charge attack start",
                "enemy floater charge attack loop",
                
                // Fixer
                "truck return",
                "truck return global",
                "truck healer close",
                "menu window close",
                
                // Head Man
                "headman chase loop",
                "headman chase loop 2",
                
                // Items
                "extraction point suck loop2",
                "extraction point suck end",
                "extraction point surplus light outro",
                "grenade shockwave countdown",
                "grenade shockwave explosion01",
                "grenade shockwave explosion02",
                "grenade shockwave explosion03",
                "grenade stun countdown",
                "grenade countdown",
                "Drone Idle Loop",
                "electricity zap medium01",
                "electricity zap medium02",
                "electricity zap medium03",
                "gramophone music",
                "trap grandfather clock bell",
                "geiger loop",
                "geiger big loop",
                "uranium toxic cloud small",
                "uranium toxic cloud big",
                "charging station start",
                "charging station loop",
                "charging station end",
                "player overcharge loop",
                "valuable gumball loop",
                "prop loop electrical buzz",
                
                // Laser Cannon
                "item laser cannon grace01",
                "item laser cannon grace02",
                "item laser cannon grace03",
                "item laser cannon buildup loop",
                "item laser cannon buildup start",
                "item laser cannon shoot loop",
                "item laser cannon laser hit loop",
                "item laser cannon laser hit start",
                "item laser cannon shoot start",
                "item laser cannon shoot start global",
                "item laser cannon laser hit stop",
                "item laser cannon shoot stop",
                "item laser cannon shoot stop global",
                
                // Ladder Cannon
                "item ladder beam loop",
                "item ladder grow",
                "Phase Bridge ON - Impact - Light01",
                "Phase Bridge ON - Impact - Light02",
                "Phase Bridge ON - Impact - Light03",
                "Phase Bridge ON - Impact - Medium01",
                "Phase Bridge ON - Impact - Medium02",
                "Phase Bridge ON - Impact - Medium03",
                "Phase Bridge ON - Impact - Heavy01",
                "Phase Bridge ON - Impact - Heavy02",
                "Phase Bridge ON - Impact - Heavy03",
                
                // Misc
                "arena player dead sound",
                "ui moon show",
                "ui moon turn start",
                "ui moon turn turning",
                "ui moon turn end",
                "ui moon hide",
                "ambience breaker global01",
                "ambience breaker global02",
                "ambience breaker global03",
                "ambience breaker global04",
                "ambience breaker global05",
                "ambience breaker global06",
                "ambience breaker global07",
                "ambience breaker global08",
                "ambience breaker global09",
                "ambience breaker global10",
                "ambience breaker global11",
                "ambience breaker global12",
                "ambience breaker global13",
                "ambience breaker global14",
                "ambience breaker wizard01",
                "ambience breaker wizard03",
                "ambience breaker wizard04",
                "ambience breaker arctic03",
                "ambience breaker arctic04",
                "ambience breaker arctic05",
                "ambience breaker arctic06",
                "ambience breaker arctic08",
                "ambience breaker arctic10",
                "ambience breaker arctic12",
                "ambience breaker arctic13",
                "ambience breaker arctic14",
                "ambience breaker manor02",
                "ambience breaker manor03",
                "ambience breaker manor05",
                "ambience breaker manor08",
                "ambience breaker manor09",
                "ambience breaker manor10",
                "ambience breaker manor11",
                "ambience breaker manor12",
                "ambience breaker manor13",
                "ambience breaker manor14",
                "ambience breaker museum03",
                "ambience breaker museum06",
                "ambience breaker museum07"
            ];
            
            // Contains uses default string equality, which is exact and case-sensitive; "Fire
            // Loop" or "fire loop (1)" would not match "fire loop" and would still play.
            return !muteList.Contains(name);
        }
    }
}
