// Stand-in for the host SDK: the tutorials that the host registers.
using System.Collections.ObjectModel;

namespace ClassIsland.Core.Abstractions.Services;

public interface ITutorialService
{
    static ObservableCollection<TutorialGroup> RegisteredTutorialGroups { get; } = [];
}

public record TutorialGroup(string Id, List<Tutorial> Tutorials);

public record Tutorial(string Id, List<TutorialParagraph> Paragraphs);

public record TutorialParagraph(string Id);
