// Stand-in for the host SDK: the attributes that the host reads off plug-in types.
using ClassIsland.Core.Enums.SettingsWindow;

namespace ClassIsland.Core.Attributes;

[AttributeUsage(AttributeTargets.Class)]
public class PluginEntrance : Attribute;

[AttributeUsage(AttributeTargets.Class)]
public class SettingsPageInfo(string id, string name, string unSelectedIconGlyph, string selectedIconGlyph,
    SettingsPageCategory category) : Attribute
{
    public SettingsPageInfo(string id, string name, SettingsPageCategory category) : this(id, name, "", "", category)
    {
    }

    public string Name => name;
}

[AttributeUsage(AttributeTargets.Class)]
public class ComponentInfo(string guid, string name, string iconGlyph, string description) : Attribute
{
    public string Name => name;
}
