using System.Collections;
using System.Reflection;
using HarmonyLib;

namespace CIAdvanced.HarmonyPatches;

/// <summary>
/// Makes the host's CompletedTutorials read every paragraph of every registered tutorial while PatchTutorial is on.
/// Not attributed: Plugin applies it by hand, and only where the host has ITutorialService.
/// </summary>
public static class TutorialPatch
{
    private static PropertyInfo? _registeredTutorialGroups;

    public static bool CheckTutorial()
    {
        _registeredTutorialGroups = AccessTools.TypeByName("ClassIsland.Core.Abstractions.Services.ITutorialService")
            ?.GetProperty("RegisteredTutorialGroups");
        return Plugin.Settings.CanYouAcuallyPatchTutorial = _registeredTutorialGroups != null;
    }

    public static MethodBase TargetMethod() =>
        AccessTools.PropertyGetter("ClassIsland.Models.Tutorial.TutorialSettings:CompletedTutorials");

    public static void Postfix(ref HashSet<string> __result)
    {
        if (!Plugin.Settings.PatchTutorial) return;
        __result =
        [
            ..from dynamic g in (IEnumerable)_registeredTutorialGroups!.GetValue(null)!
            from dynamic t in (IEnumerable)g.Tutorials
            from dynamic p in (IEnumerable)t.Paragraphs
            select $"{t.Id}/{p.Id}"
        ];
    }
}
