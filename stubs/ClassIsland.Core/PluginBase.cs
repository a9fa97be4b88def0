// Stand-in for the host SDK: the base of a plug-in's entry class.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace ClassIsland.Core.Abstractions;

public abstract class PluginBase
{
    /// <summary>
    /// Config/Plugins/&lt;plug-in id&gt; under the host's folder; the host creates it before Initialize.
    /// </summary>
    public string PluginConfigFolder { get; set; } = "";

    public abstract void Initialize(HostBuilderContext context, IServiceCollection services);
}
