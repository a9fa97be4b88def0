// Stand-in for the ClassIsland 2 host program's settings, kept in Settings.json by SettingsService.
using CommunityToolkit.Mvvm.ComponentModel;

namespace ClassIsland.Models;

public partial class Settings : ObservableObject
{
    /// <summary>
    /// While true, the main window shows the notice that the software is free.
    /// </summary>
    [ObservableProperty] private bool _showSellingAnnouncement = true;

    [ObservableProperty] private bool _autoDisableCorruptPlugins = true;

    /// <summary>
    /// While true, the settings list shows its debug entry.
    /// </summary>
    [ObservableProperty] private bool _isDebugOptionsEnabled;
}
