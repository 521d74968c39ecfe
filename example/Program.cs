/*
 * Runs the game from a console: it registers the scenes and loads the one named by the first
 * argument. It then reads commands line by line until input ends. A command either clicks an
 * answer in the Question scene or holds the Horizontal axis for a span of game time, frame by
 * frame. After each accepted command, Show prints whatever score, balloon, music, quiz, colliders,
 * clouds, stars and sun are live at that moment. Click and Show both search live components, so
 * they act on whichever scene is loaded when they run.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The Unity host's part: plays the scene named (Level 1 when none is), feeds the player's commands and shows the screen.
Scenes.Register();
SceneManager.LoadScene(args.Length > 0 ? args[0] : "Level 1");
// The first frame loads the scene and the second starts it.
Engine.Frame();
Engine.Frame();
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A line must be exactly two words. "click" with 1 to 4 picks an answer, and any other pair of
    // numbers is taken as axis and seconds. For example, "click 5" fails the range check and then
    // fails the float parse on "click", so it gets the help text.
    if (words.Length == 2 && words[0] == "click" && int.TryParse(words[1], out int answer) && answer >= 1 && answer <= 4)
    {
        Click(answer);
    }
    else if (words.Length == 2 && float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float axis)
        && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
    {
        // The axis keeps this value after the frames run, until a later command sets it again; a
        // click runs no frames at all.
        Input.SetAxis("Horizontal", axis);
        // Seconds become whole frames at the fixed step of 1/60 s. For example, 0.5 s gives 30
        // frames and 0.01 s rounds 0.6 up to 1 frame. Zero or negative seconds run no frames.
        for (int frame = (int)Math.Round(seconds / Time.deltaTime); frame > 0; frame--)
        {
            Engine.Frame();
        }
    }
    else
    {
        Console.WriteLine("AXIS SECONDS  hold the Horizontal axis at AXIS (-1 to 1) for SECONDS of game time, such as 1 0.5 or 0 3");
        Console.WriteLine("click N       click the N-th answer from the top (1 to 4) in the Question scene");
        // Skipping Show means an unrecognised line prints only the help.
        continue;
    }
    Show();
}

// The N-th answer button from the top, whose OnClick the Question scene wires to Questionary.Insert.
static void Click(int answer)
{
    Questionary quiz = Object.FindObjectsOfType<Questionary>().FirstOrDefault();
    if (quiz == null)
    {
        Console.WriteLine("There are no answers to click in this scene.");
        return;
    }
    // Answers sorts by height, so answer 1 is the highest label, whichever of Alt1 to Alt4 that
    // is. The text is printed before Insert is called.
    Console.WriteLine("clicked: " + Answers(quiz)[answer - 1].text);
    quiz.Insert();
}

static Text[] Answers(Questionary quiz)
{
    // OrderByDescending is stable, so labels at the same height keep the Alt1 to Alt4 order.
    return new[] { quiz.Alt1, quiz.Alt2, quiz.Alt3, quiz.Alt4 }.OrderByDescending(label => label.transform.position.y).ToArray();
}

static void Show()
{
    Console.WriteLine($"== {SceneManager.GetActiveScene().name} | {Time.time:0.00} s");
    ScoreManager score = Object.FindObjectsOfType<ScoreManager>().FirstOrDefault();
    // Only the level scenes build a ScoreManager, so in the Question scene the score and balloon
    // lines are left out.
    if (score != null)
    {
        Console.WriteLine("score: " + score.scoreText.text);
        GameObject ballon = GameObject.Find("Ballon");
        // Find searches only live objects, so a destroyed balloon prints as gone.
        Console.WriteLine(ballon == null ? "balloon: gone" : $"balloon: x {ballon.transform.position.x:0.00} y {ballon.transform.position.y:0.00}");
    }
    if (AudioManager.Instance != null)
    {
        AudioSource music = AudioManager.Instance.musicSource;
        // A source with no clip prints an empty name instead of failing.
        Console.WriteLine($"music: {music.clip?.name} volume {music.volume:0.00}{(music.mute ? " muted" : "")}");
    }
    Questionary quiz = Object.FindObjectsOfType<Questionary>().FirstOrDefault();
    if (quiz != null)
    {
        Console.WriteLine("question: " + quiz.Pergunta.text);
        Text[] answers = Answers(quiz);
        for (int i = 0; i < 4; i++)
        {
            Console.WriteLine($"  {i + 1}. {answers[i].text} (y {answers[i].transform.position.y})");
        }
    }
    foreach (Collider2D box in Object.FindObjectsOfType<Collider2D>())
    {
        Console.WriteLine($"  {box.name} x {box.transform.position.x:0.00} y {box.transform.position.y:0.00}");
    }
    SpriteRenderer[] clouds = Object.FindObjectsOfType<SpriteRenderer>();
    // Every SpriteRenderer is counted here as a cloud and grouped by exact colour; each distinct
    // colour gets its own line.
    foreach (var colour in clouds.GroupBy(cloud => cloud.color))
    {
        Console.WriteLine($"clouds: {colour.Count()} of colour ({colour.Key.r:0.00}, {colour.Key.g:0.00}, {colour.Key.b:0.00})");
    }
    int stars = Object.FindObjectsOfType<Star>().Length;
    if (stars > 0)
    {
        Console.WriteLine($"stars: {stars}");
    }
    GameObject sun = GameObject.Find("Sun");
    if (sun != null)
    {
        Console.WriteLine($"sun: x {sun.transform.position.x:0.00} y {sun.transform.position.y:0.00}");
    }
}
