/*
 * Serves as the plugin's entry point. Initialize loads Settings from the plugin config folder and
 * hooks a save on every property change. It then registers the settings page and its view model,
 * and defers host-dependent work to app start. OnAppStarted finds the host's settings service by
 * type name, keeps its Settings object for DebugMode, applies Harmony's attribute patches, and
 * attaches the tutorial postfix only when TutorialPatch.CheckTutorial passes.
 */
using System.IO;
using System.Reflection;
using ClassIsland.Core;
using ClassIsland.Core.Abstractions;
using ClassIsland.Core.Attributes;
using ClassIsland.Core.Controls;
using ClassIsland.Core.Enums;
using ClassIsland.Core.Extensions.Registry;
using ClassIsland.Shared;
using ClassIsland.Shared.Abstractions.Services;
using ClassIsland.Shared.Helpers;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection;
using CIAdvanced.Models;
using CIAdvanced.Views;
using CIAdvanced.ViewModels;
using CIAdvanced.HarmonyPatches;
using HarmonyLib;

namespace CIAdvanced;

[PluginEntrance]
public class Plugin : PluginBase
{
    public static Settings Settings { get; set; } = new Settings();
    public static object? ciSettingsService;
    /// <summary>
    /// Stays null until OnAppStarted runs, so Settings.DebugMode returns false before then.
    /// </summary>
    public static object? cisettings;
    public override void Initialize(HostBuilderContext context, IServiceCollection services)
    {
        Settings = ConfigureFileHelper.LoadConfig<Settings>(Path.Combine(PluginConfigFolder, "Settings.json"));

        // Rewrites the whole file on any change, including DebugMode notifications.
        Settings.PropertyChanged += (_, _) =>
        {
            ConfigureFileHelper.SaveConfig<Settings>(Path.Combine(PluginConfigFolder, "Settings.json"), Settings);
        };

        services.AddSettingsPage<SettingsPage>();
        services.AddTransient<SettingsPageViewModel>();

        // Host services are resolved only after startup, so patching and service lookup wait for
        // AppStarted.
        AppBase.Current.AppStarted += (_, _) => OnAppStarted();
    }

    void OnAppStarted()
    {
        ciSettingsService = IAppHost.Host?.Services.GetService(AccessTools.TypeByName("ClassIsland.Services.SettingsService"));
        cisettings = ciSettingsService.GetType().GetProperty("Settings").GetValue(ciSettingsService);

        var harmony = new Harmony("ciadvanced");
        harmony.PatchAll();

        // The tutorial postfix is attached by an explicit Patch call, gated on the check, rather
        // than left to PatchAll.
        if (TutorialPatch.CheckTutorial())
        {
            MethodBase original = TutorialPatch.TargetMethod();
            HarmonyMethod postfix = new HarmonyMethod(typeof(TutorialPatch).GetMethod("Postfix"));
            harmony.Patch(original, postfix: postfix);
        }
    }
}
