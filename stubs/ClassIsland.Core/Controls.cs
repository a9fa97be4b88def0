// Stand-in for the host SDK: the bases of settings pages and components.
using Avalonia.Controls;

namespace ClassIsland.Core.Abstractions.Controls;

public class SettingsPageBase : UserControl;

public class ComponentBase : UserControl
{
    /// <summary>
    /// The settings object that the host gives both a component and its settings control.
    /// </summary>
    public object? SettingsObject { get; set; }
}

public class ComponentBase<T> : ComponentBase
{
    public T Settings
    {
        get => (T)SettingsObject!;
        set => SettingsObject = value;
    }
}
