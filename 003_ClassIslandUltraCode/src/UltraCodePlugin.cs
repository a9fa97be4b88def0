/*
 * Acts as the plugin's entry point and wires the options, palette and theme into the host at
 * start-up. Initialize works in a fixed order: it first lets the default load context find this
 * assembly by name, then loads the saved options and links palette invalidation to
 * UltraCodePalette.Invalidate. It then publishes the loaded options through
 * UltraCodeTuning.Current and finally registers the XAML theme and the settings page.
 */
using System;
using System.Reflection;
using System.Runtime.Loader;
using ClassIsland.Core.Abstractions;
using ClassIsland.Core.Extensions.Registry;
using ClassIsland.Core.Models.XamlTheme;
using ClassIsland.UltraCodeShared;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace ClassIsland.UltraCode;

public class UltraCodePlugin : PluginBase
{
    public override void Initialize(HostBuilderContext context, IServiceCollection services)
    {
        EnsureAssemblyResolvable();
        UltraCodeOptions.Initialize(PluginConfigFolder);
        UltraCodeOptions.PaletteInvalidated += (_, _) => UltraCodePalette.Invalidate();
        // This is assigned after UltraCodeOptions.Initialize so that it holds the loaded instance
        // rather than the default that Initialize replaces.
        UltraCodeTuning.Current = UltraCodeOptions.Current;
        services.AddXamlTheme(
            new Uri("avares://ClassIsland.UltraCode/Themes/Styles.axaml"),
            new ThemeManifest
            {
                Id = "jdoe.ultracode",
                Name = "像素流动",
                Description = "仿 Claude Code UltraCode 的像素流动动画，替换提醒的遮罩层与正文层背景。配色跟随应用主题色，倒计时以彩带长度表示剩余时间。",
                Author = "Jane Doe",
                Version = "1.1.0.0",
                Url = "https://plugins.example/PixelFlow"
            });
        services.AddSettingsPage<Views.UltraCodeSettingsPage>();
    }

    // 默认加载上下文按程序集名解析失败时，回退到插件自身的程序集。
    private static readonly Assembly SelfAssembly = typeof(UltraCodePlugin).Assembly;

    private static void EnsureAssemblyResolvable()
    {
        var selfName = SelfAssembly.GetName().Name;
        AssemblyLoadContext.Default.Resolving += (_, requested) =>
            requested.Name == selfName ? SelfAssembly : null;
    }
}
