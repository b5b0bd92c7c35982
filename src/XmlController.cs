/*
 * Parses the Levels text asset as XML and turns each levels/level element into a Level, reading
 * the question, solution and answer children as text and the correctAnswer, type and coins
 * attributes as integers.
 */
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads the level list from Resources/Levels.xml, one level element per round in play order.
/// </summary>
public static class XmlController
{
    public static Level[] GetLevels()
    {
        XmlDocument document = new XmlDocument();
        document.LoadXml(Resources.Load<TextAsset>("Levels").text);
        XmlNodeList nodes = document.SelectNodes("levels/level");
        Level[] levels = new Level[nodes.Count];
        for (int i = 0; i < nodes.Count; i++)
        {
            XmlElement node = (XmlElement)nodes[i];
            XmlNodeList answers = node.SelectNodes("answer");
            levels[i] = new Level();
            // A missing question or solution child, or a missing or non-numeric attribute, throws
            // an exception, and the whole load fails.
            levels[i].questionText = node["question"].InnerText;
            levels[i].Answers = new string[answers.Count];
            for (int a = 0; a < answers.Count; a++)
            {
                levels[i].Answers[a] = answers[a].InnerText;
            }
            levels[i].correctAnswer = int.Parse(node.GetAttribute("correctAnswer"));
            levels[i].type = int.Parse(node.GetAttribute("type"));
            levels[i].solution = node["solution"].InnerText;
            levels[i].coins = int.Parse(node.GetAttribute("coins"));
        }
        return levels;
    }
}
