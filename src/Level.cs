/// <summary>
/// One entry of the level list. Stages (type 0) have no answers and a correctAnswer of -1, what a
/// stage's win reports.
/// </summary>
public class Level
{
    public string questionText;
    public string[] Answers;
    public int correctAnswer;
    public int type;
    public string solution;
    public int coins;
}
