// Stand-in for the host SDK.
namespace ClassIsland.Core.Enums.SettingsWindow;

public enum SettingsPageCategory
{
    Internal,
    External,
    About,
    Debug
}
