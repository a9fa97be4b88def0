// Stand-in for the ClassIsland 2 host program's tutorial progress, kept in Config/Tutorial.json.
namespace ClassIsland.Models.Tutorial;

public class TutorialSettings
{
    /// <summary>
    /// Paths &lt;tutorialId&gt;/&lt;paragraphId&gt; of the paragraphs that the user has completed.
    /// </summary>
    public HashSet<string> CompletedTutorials { get; set; } = [];
}
