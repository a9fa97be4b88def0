/*
 * Keeps the plugin's saved toggles as toolkit-generated observable properties, which Plugin writes
 * to Settings.json on every change. DebugMode is left out of JSON and instead reads and writes the
 * host's settings object through dynamic. It reads false and drops writes until Plugin.cisettings
 * is set at app start.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace CIAdvanced.Models;

[SuppressMessage("ReSharper", "ArrangeTypeMemberModifiers")]
public partial class Settings : ObservableObject
{
    [ObservableProperty] bool patchSellingAnnouncement = false;
    [ObservableProperty] bool patchAutoDisableCorruptPlugins = false;
    [ObservableProperty] bool patchTutorial = false;
    [ObservableProperty] bool canYouAcuallyPatchTutorial = false;

    /// <summary>
    /// Reads and writes the host's own IsDebugOptionsEnabled, which the host keeps in its Settings.json.
    /// </summary>
    [JsonIgnore]
    public bool DebugMode
    {
        get => Plugin.cisettings is { } s && ((dynamic)s).IsDebugOptionsEnabled;
        set
        {
            if (Plugin.cisettings is { } s) ((dynamic)s).IsDebugOptionsEnabled = value;
            // Raising the change event also triggers Plugin's save handler for the instance it
            // loaded, although the value itself lives in the host's settings.
            OnPropertyChanged();
        }
    }
}
