// Stand-in for the host SDK: the plug-ins name this namespace in a using line and call nothing in it.
namespace ClassIsland.Shared.Abstractions.Services;

internal class Placeholder;
