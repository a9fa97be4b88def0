/*
 * Registers the plugin's page under the host's external settings category. The view model comes in
 * through constructor injection, registered as transient in Plugin, and becomes the DataContext
 * that the page's bindings read.
 */
using CIAdvanced.ViewModels;
using ClassIsland.Core.Abstractions.Controls;
using ClassIsland.Core.Attributes;
using ClassIsland.Core.Enums.SettingsWindow;

namespace CIAdvanced.Views;

[SettingsPageInfo(
    "CIAdvancedSettingsPage",
    "CIAdvanced 设置",
    SettingsPageCategory.External)]
public partial class SettingsPage : SettingsPageBase
{
    private readonly SettingsPageViewModel ViewModel;

    public SettingsPage(SettingsPageViewModel viewModel)
    {
        InitializeComponent(true);
        ViewModel = viewModel;
        DataContext = ViewModel;
    }
}
