/*
 * Hands the page the shared Plugin.Settings instance, so bindings edit the object Plugin saves.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ClassIsland.Core;

namespace CIAdvanced.ViewModels;

public class SettingsPageViewModel : ObservableObject
{
    public Models.Settings Settings { get; set; } = Plugin.Settings;

    public SettingsPageViewModel()
    {
    }
}
