/*
 * Plugin entry point that registers the image component with its settings control during host
 * setup.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using CIImage.Controls.Components;
using CIImage.Controls.ComponentSettings;
using ClassIsland.Core.Abstractions;
using ClassIsland.Core.Abstractions.Services;
using ClassIsland.Core.Attributes;
using ClassIsland.Core.Extensions.Registry;

namespace CIImage;

[PluginEntrance]
public class Plugin : PluginBase
{
    public override void Initialize(HostBuilderContext context, IServiceCollection services)
    {
        // Links the component to the control that edits its settings.
        services.AddComponent<ImageComponent, ImageComponentSettingsControl>();
    }
}
