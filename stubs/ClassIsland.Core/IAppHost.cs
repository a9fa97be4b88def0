// Stand-in for the host SDK: the host's generic host, set once its services are built.
using Microsoft.Extensions.Hosting;

namespace ClassIsland.Shared;

public interface IAppHost
{
    public static IHost? Host;
}
