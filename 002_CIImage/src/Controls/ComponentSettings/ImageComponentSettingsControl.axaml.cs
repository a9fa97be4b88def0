using ClassIsland.Core.Abstractions.Controls;
using CIImage.Models.ComponentSettings;

namespace CIImage.Controls.ComponentSettings;

public partial class ImageComponentSettingsControl : ComponentBase<ImageComponentSettings>
{
    public ImageComponentSettingsControl()
    {
        // Binds the path and the corner radius to the Settings shared with the component.
        InitializeComponent();
    }
}
