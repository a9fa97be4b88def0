// The FluentAvalonia 2 names that the plug-ins' XAML uses, handing on to FluentAvaloniaUI 3.1.0, the only version served.
namespace FluentAvalonia.UI.Controls;

public class SettingsExpander : FASettingsExpander
{
    protected override Type StyleKeyOverride => typeof(FASettingsExpander);
}

public class InfoBar : FAInfoBar
{
    protected override Type StyleKeyOverride => typeof(FAInfoBar);
}
