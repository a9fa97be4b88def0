using System.Reflection;
using HarmonyLib;

namespace CIAdvanced.HarmonyPatches;

/// <summary>
/// Makes the host's ShowSellingAnnouncement and AutoDisableCorruptPlugins read false while their options are on.
/// The host's Settings type is found by name, as the plug-in cannot reference the host program.
/// </summary>
[HarmonyPatch]
public static class SettingsPatch
{
    static IEnumerable<MethodBase> TargetMethods() =>
    [
        AccessTools.PropertyGetter("ClassIsland.Models.Settings:ShowSellingAnnouncement"),
        AccessTools.PropertyGetter("ClassIsland.Models.Settings:AutoDisableCorruptPlugins")
    ];

    static void Postfix(MethodBase __originalMethod, ref bool __result)
    {
        if (__originalMethod.Name == "get_ShowSellingAnnouncement"
                ? Plugin.Settings.PatchSellingAnnouncement
                : Plugin.Settings.PatchAutoDisableCorruptPlugins)
            __result = false;
    }
}
