/*
 * Settings page whose XAML binds to the shared UltraCodeOptions.Current instance through Options;
 * its reset button calls Reset on that instance and then invalidates UltraCodePalette.
 */
using Avalonia.Interactivity;
using ClassIsland.Core.Abstractions.Controls;
using ClassIsland.Core.Attributes;
using ClassIsland.Core.Enums.SettingsWindow;
using ClassIsland.UltraCodeShared;

namespace ClassIsland.UltraCode.Views;

/// <summary>
/// 「像素流动」设置页。
/// </summary>
[SettingsPageInfo("selbenix.ultracode", "像素流动", "\uE6B0", "\uE6AF", SettingsPageCategory.External)]
public partial class UltraCodeSettingsPage : SettingsPageBase
{
    public UltraCodeOptions Options => UltraCodeOptions.Current;

    public UltraCodeSettingsPage()
    {
        // Setting the page as its own DataContext lets XAML bindings reach the options through the
        // Options property.
        DataContext = this;
        InitializeComponent();
    }

    private void OnResetClicked(object? sender, RoutedEventArgs e)
    {
        UltraCodeOptions.Current.Reset();
        // Runs after Reset, so any invalidated palette state follows the reset option values.
        UltraCodePalette.Invalidate();
    }
}
