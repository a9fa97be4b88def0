// Stand-in for the host SDK (ClassIsland 2 is served by no registry here): the host's application class.
using Avalonia;

namespace ClassIsland.Core;

public abstract class AppBase : Application
{
    public new static AppBase Current { get; private set; } = null!;

    /// <summary>
    /// Raised once, after the main window has been shown.
    /// </summary>
    public event EventHandler? AppStarted;

    protected AppBase() => Current = this;

    protected void OnAppStarted() => AppStarted?.Invoke(this, EventArgs.Empty);
}
