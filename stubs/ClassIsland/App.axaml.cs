// Stand-in for the ClassIsland 2 host program's application: loads the plug-ins and starts the main window.
using System.Reflection;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;
using ClassIsland.Core;
using ClassIsland.Core.Abstractions;
using ClassIsland.Core.Abstractions.Services;
using ClassIsland.Core.Attributes;
using ClassIsland.Models.Tutorial;
using ClassIsland.Services;
using ClassIsland.Shared;
using ClassIsland.Shared.Helpers;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace ClassIsland;

public partial class App : AppBase
{
    public MainWindow? MainWindow { get; private set; }

    public override void Initialize() => AvaloniaXamlLoader.Load(this);

    public override void OnFrameworkInitializationCompleted()
    {
        ITutorialService.RegisteredTutorialGroups.Add(new TutorialGroup("classisland.getStarted",
            [new Tutorial("welcome", [new TutorialParagraph("mainWindow"), new TutorialParagraph("settings")])]));
        Start();
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop) desktop.MainWindow = MainWindow;
        base.OnFrameworkInitializationCompleted();
    }

    /// <summary>
    /// Loads the plug-ins, with their config folders under the current folder, builds the services, shows the main
    /// window and, once it is up, raises AppStarted. Called again, it starts the host anew, as a restart would.
    /// </summary>
    public void Start()
    {
        var plugins = typeof(App).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
            .Where(a => a.Value == "Plugin")
            .Select(a => Assembly.Load(a.Key).GetExportedTypes()
                .First(t => t.BaseType == typeof(PluginBase) || t.IsDefined(typeof(PluginEntrance))));
        IAppHost.Host = new HostBuilder().ConfigureServices((context, services) =>
        {
            services.AddSingleton<SettingsService>();
            services.AddSingleton(_ => ConfigureFileHelper.LoadConfig<TutorialSettings>("Config/Tutorial.json"));
            foreach (var type in plugins)
            {
                var plugin = (PluginBase)Activator.CreateInstance(type)!;
                plugin.PluginConfigFolder = Directory.CreateDirectory(Path.Combine("Config", "Plugins",
                    type.Assembly.GetName().Name!)).FullName;
                plugin.Initialize(context, services);
            }
        }).Build();
        MainWindow?.Close();
        MainWindow = new MainWindow();
        MainWindow.Show();
        Dispatcher.UIThread.Post(OnAppStarted, DispatcherPriority.ApplicationIdle);
    }
}
