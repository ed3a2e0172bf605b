// Stand-in for HarmonyX's Harmony.PatchAll(Type), written over Lib.Harmony.
using System;
using System.Linq;
using System.Reflection;

namespace HarmonyLib;

public static class HarmonyXExtensions
{
    /// <summary>
    /// Patches every target that the class's [HarmonyPatch] attributes name with its Prefix and
    /// Postfix methods; several attributes on the class or on one method mean several targets.
    /// </summary>
    public static void PatchAll(this Harmony harmony, Type type)
    {
        HarmonyMethod[] classTargets = type.GetCustomAttributes<HarmonyPatch>().Select(patch => patch.info).ToArray();
        MethodInfo[] methods = type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
        foreach (MethodInfo method in methods)
        {
            bool prefix = method.Name == "Prefix" || method.IsDefined(typeof(HarmonyPrefix));
            bool postfix = method.Name == "Postfix" || method.IsDefined(typeof(HarmonyPostfix));
            if (!prefix && !postfix)
            {
                continue;
            }
            HarmonyMethod[] methodTargets = method.GetCustomAttributes<HarmonyPatch>().Select(patch => patch.info).ToArray();
            foreach (HarmonyMethod target in methodTargets.Length == 0 ? classTargets : methodTargets)
            {
                Type declaringType = target.declaringType ?? classTargets.First().declaringType;
                MethodInfo original = AccessTools.Method(declaringType, target.methodName, target.argumentTypes);
                HarmonyMethod patch = new HarmonyMethod(method);
                harmony.Patch(original, prefix: prefix ? patch : null, postfix: postfix ? patch : null);
            }
        }
    }
}
