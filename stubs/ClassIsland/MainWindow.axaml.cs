// Stand-in for the ClassIsland 2 host program's main window: the bar with one of each registered component, the
// settings list (plug-in pages, component settings, tutorials and, while enabled, debug) and a test notification.
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Styling;
using ClassIsland.Core;
using ClassIsland.Core.Abstractions.Controls;
using ClassIsland.Core.Abstractions.Services;
using ClassIsland.Core.Extensions.Registry;
using ClassIsland.Models.Tutorial;
using ClassIsland.Services;
using ClassIsland.Shared;
using Microsoft.Extensions.DependencyInjection;

namespace ClassIsland;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        var services = IAppHost.Host!.Services;
        var settings = services.GetRequiredService<SettingsService>().Settings;
        InitializeComponent();
        // Read once started, after the plug-ins' own AppStarted handlers.
        AppBase.Current.AppStarted += (_, _) => SellingNotice.IsOpen = settings.ShowSellingAnnouncement;
        foreach (var theme in services.GetServices<XamlThemeRegistration>())
            Styles.Add((IStyle)AvaloniaXamlLoader.Load(theme.Source));
        foreach (var page in services.GetServices<SettingsPageRegistration>())
            AddPage(page.Info.Name, () => (Control)services.GetRequiredService(page.PageType));
        foreach (var component in services.GetServices<ComponentRegistration>())
        {
            var shown = (ComponentBase)services.GetRequiredService(component.ComponentType);
            var settingsControl = (ComponentBase)services.GetRequiredService(component.SettingsControlType);
            shown.SettingsObject = settingsControl.SettingsObject =
                Activator.CreateInstance(component.ComponentType.BaseType!.GetGenericArguments()[0]);
            Components.Children.Add(shown);
            AddPage(component.Info.Name, () => settingsControl);
        }
        var tutorials = services.GetRequiredService<TutorialSettings>();
        AddPage("教程", () => new TextBlock
        {
            Text = string.Join("\n", from g in ITutorialService.RegisteredTutorialGroups
                from t in g.Tutorials
                from p in t.Paragraphs
                let path = $"{t.Id}/{p.Id}"
                select (tutorials.CompletedTutorials.Contains(path) ? "已完成 " : "未完成 ") + path)
        });
        AddPage("调试", () => new TextBlock { Text = "调试选项" })
            .Bind(IsVisibleProperty, new Binding(nameof(Models.Settings.IsDebugOptionsEnabled)) { Source = settings });
    }

    private ListBoxItem AddPage(string name, Func<Control> create)
    {
        var item = new ListBoxItem { Content = name, Tag = create };
        Pages.Items.Add(item);
        return item;
    }

    private void OnPageSelected(object? sender, SelectionChangedEventArgs e) =>
        PageHost.Content = (Pages.SelectedItem as ListBoxItem)?.Tag is Func<Control> create ? create() : null;

    private void OnTestNotificationClicked(object? sender, RoutedEventArgs e) =>
        _ = Line.ShowNotificationAsync(new TextBlock { Text = "测试提醒" },
            new TextBlock { Text = "这是一条测试提醒。" }, TimeSpan.FromSeconds(10));
}
