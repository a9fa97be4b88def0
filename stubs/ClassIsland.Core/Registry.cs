// Stand-in for the host SDK: plug-ins register pages, components and themes; the host reads them back from DI.
using System.Reflection;
using ClassIsland.Core.Abstractions.Controls;
using ClassIsland.Core.Attributes;
using ClassIsland.Core.Models.XamlTheme;
using Microsoft.Extensions.DependencyInjection;

namespace ClassIsland.Core.Extensions.Registry;

public record SettingsPageRegistration(SettingsPageInfo Info, Type PageType);

public record ComponentRegistration(ComponentInfo Info, Type ComponentType, Type SettingsControlType);

public record XamlThemeRegistration(Uri Source, ThemeManifest Manifest);

public static class RegistryExtensions
{
    public static IServiceCollection AddSettingsPage<T>(this IServiceCollection services) where T : SettingsPageBase =>
        services.AddTransient<T>()
            .AddSingleton(new SettingsPageRegistration(typeof(T).GetCustomAttribute<SettingsPageInfo>()!, typeof(T)));

    public static IServiceCollection AddComponent<TComponent, TSettingsControl>(this IServiceCollection services)
        where TComponent : ComponentBase where TSettingsControl : ComponentBase =>
        services.AddTransient<TComponent>().AddTransient<TSettingsControl>()
            .AddSingleton(new ComponentRegistration(typeof(TComponent).GetCustomAttribute<ComponentInfo>()!,
                typeof(TComponent), typeof(TSettingsControl)));

    public static IServiceCollection AddXamlTheme(this IServiceCollection services, Uri uri, ThemeManifest manifest) =>
        services.AddSingleton(new XamlThemeRegistration(uri, manifest));
}
