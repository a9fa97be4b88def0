using CommunityToolkit.Mvvm.ComponentModel;

namespace CIImage.Models.ComponentSettings;

public partial class ImageComponentSettings : ObservableObject
{
    // 图片路径
    [ObservableProperty] private string _imagePath = string.Empty;

    // 图片圆角大小
    [ObservableProperty] private double _cornerRadius = 0;
}
