using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using CIAdvanced;
using ClassIsland.Models.Tutorial;
using ClassIsland.Services;
using ClassIsland.Shared;
using FluentAvalonia.UI.Controls;
using Microsoft.Extensions.DependencyInjection;

namespace Tests;

public class CIAdvancedTests
{
    private static ClassIsland.Models.Settings HostSettings =>
        IAppHost.Host!.Services.GetRequiredService<SettingsService>().Settings;

    [AvaloniaFact]
    public void PageToggleIsSavedAndHidesTheSellingNoticeFromTheNextStart()
    {
        Assert.True(HostApp.Window.FindControl<FAInfoBar>("SellingNotice")!.IsOpen);
        HostApp.OpenPage("CIAdvanced 设置").Find<ToggleSwitch>()[0].IsChecked = true;
        Assert.Contains("\"PatchSellingAnnouncement\":true",
            File.ReadAllText("Config/Plugins/CIAdvanced/Settings.json"));

        HostApp.App.Start();
        Assert.False(HostApp.Window.FindControl<FAInfoBar>("SellingNotice")!.IsOpen);
        Plugin.Settings.PatchSellingAnnouncement = false;
    }

    [AvaloniaFact]
    public void SettingsPatchesHideTheHostValuesOnlyWhileOn()
    {
        _ = HostApp.Window;
        var settings = HostSettings;

        Plugin.Settings.PatchSellingAnnouncement = true;
        Assert.False(settings.ShowSellingAnnouncement);
        Assert.True(settings.AutoDisableCorruptPlugins);
        Plugin.Settings.PatchAutoDisableCorruptPlugins = true;
        Assert.False(settings.AutoDisableCorruptPlugins);

        Plugin.Settings.PatchSellingAnnouncement = Plugin.Settings.PatchAutoDisableCorruptPlugins = false;
        Assert.True(settings.ShowSellingAnnouncement);
        Assert.True(settings.AutoDisableCorruptPlugins);
    }

    [AvaloniaFact]
    public void TutorialPatchCompletesEveryRegisteredParagraphOnlyWhileOn()
    {
        _ = HostApp.Window;
        var tutorials = IAppHost.Host!.Services.GetRequiredService<TutorialSettings>();
        Assert.True(Plugin.Settings.CanYouAcuallyPatchTutorial);

        Plugin.Settings.PatchTutorial = true;
        Assert.Equal(["welcome/mainWindow", "welcome/settings"], tutorials.CompletedTutorials.Order());

        Plugin.Settings.PatchTutorial = false;
        Assert.Empty(tutorials.CompletedTutorials);
    }

    [AvaloniaFact]
    public void DebugModeSwitchesTheHostDebugOptions()
    {
        var window = HostApp.Window;
        var debugEntry = window.FindControl<ListBox>("Pages")!.Items.OfType<ListBoxItem>().Single(i => (string?)i.Content == "调试");
        Assert.False(debugEntry.IsVisible);

        Plugin.Settings.DebugMode = true;
        Assert.True(HostSettings.IsDebugOptionsEnabled);
        Assert.True(debugEntry.IsVisible);
        Assert.Contains("\"IsDebugOptionsEnabled\":true", File.ReadAllText("Settings.json"));
        Assert.DoesNotContain("DebugMode", File.ReadAllText("Config/Plugins/CIAdvanced/Settings.json"));

        Plugin.Settings.DebugMode = false;
        Assert.False(HostSettings.IsDebugOptionsEnabled);
    }
}
