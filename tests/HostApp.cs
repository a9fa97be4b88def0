using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Threading;
using Avalonia.VisualTree;
using ClassIsland;

[assembly: AvaloniaTestApplication(typeof(Tests.HostApp))]
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

/// <summary>
/// Runs the stand-in host's own app, started in a fresh temporary folder, so that the plug-ins are joined as the
/// program joins them.
/// </summary>
public static class HostApp
{
    public static AppBuilder BuildAvaloniaApp()
    {
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        return AppBuilder.Configure<App>().UseSkia()
            .UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = false });
    }

    public static App App => (App)Application.Current!;

    /// <summary>
    /// The main window once the host has started and raised AppStarted.
    /// </summary>
    public static MainWindow Window
    {
        get
        {
            Dispatcher.UIThread.RunJobs();
            return App.MainWindow!;
        }
    }

    /// <summary>
    /// Selects an entry of the host's settings list and returns the page it shows.
    /// </summary>
    public static Control OpenPage(string name)
    {
        var pages = Window.FindControl<ListBox>("Pages")!;
        pages.SelectedItem = pages.Items.OfType<ListBoxItem>().Single(i => (string?)i.Content == name);
        Window.UpdateLayout();
        return (Control)Window.FindControl<ContentControl>("PageHost")!.Content!;
    }

    public static T[] Find<T>(this Visual root) => root.GetVisualDescendants().OfType<T>().ToArray();
}
