/*
 * Plays the game's scenes on the stub engine and checks what its scripts do: scoring, dying and
 * restarting, steering, spawning, the quiz, the music and the level state carried between scenes.
 * The constructor clears everything an earlier test left behind (static level values, live
 * objects, the held axis) and then registers the scenes. Standard output, where the stub's sounds
 * are written, and standard error, where Debug.Log writes, are captured per test. Time moves only
 * through Engine.Frame, called directly or through Load, Run and RunUntil. Tests run one at a time
 * because they share this static state.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes frame by frame, as the game runs; enemies first come after 8.4 s of a level.
public class GameTests
{
    /// <summary>
    /// Compared with Equals, so a cloud's colour must match these four floats exactly.
    /// </summary>
    static readonly Color Orange = new Color(0.9433962f, 0.7288669f, 0.2269491f, 1);
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets empty writers.
    /// </summary>
    readonly StringWriter output = new StringWriter(), log = new StringWriter();

    public GameTests()
    {
        // These statics outlive a scene and a test, so each test starts from level 0 with no
        // carried points.
        NextLevel.level = 0;
        NextLevel.points = 0;
        NextLevel.repeat = 1;
        // FindObjectsOfType returns an array copy, so destroying while looping is fine. Every
        // object has a Transform, so this reaches every live object, including those kept by
        // DontDestroyOnLoad.
        foreach (Transform left in Object.FindObjectsOfType<Transform>())
        {
            Object.Destroy(left.gameObject);
        }
        // The axis dictionary is static, so a key held by the steering test would otherwise still
        // steer here.
        Input.SetAxis("Horizontal", 0f);
        Console.SetOut(output);
        Console.SetError(log);
        Scenes.Register();
    }

    /// <summary>
    /// The load happens at the end of the first frame; the second gives the new objects their first
    /// frame before the test looks at them.
    /// </summary>
    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>
    /// done is checked before every frame, including the first, so a condition that is already true
    /// runs no frames. Rounding the frame count keeps a float quotient just under a whole number
    /// from dropping a frame.
    /// </summary>
    static void RunUntil(Func<bool> done, float seconds)
    {
        for (int frame = (int)Math.Round(seconds / Time.deltaTime); frame > 0 && !done(); frame--)
        {
            Engine.Frame();
        }
    }

    static void Run(float seconds)
    {
        RunUntil(() => false, seconds);
    }

    /// <summary>
    /// GameObject.Find gives null when no live object has the name, and then GetComponent throws.
    /// </summary>
    static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    // Puts a copy of the scene's prefab where the balloon is and runs a frame.
    static GameObject Touch(GameObject prefab)
    {
        // Instantiate copies the prefab's position, so the copy is moved onto the balloon before
        // the frame runs.
        GameObject thing = Object.Instantiate(prefab);
        thing.transform.position = GameObject.Find("Ballon").transform.position;
        Engine.Frame();
        return thing;
    }

    /// <summary>
    /// One frame per point, so Points(50) also advances 50 frames.
    /// </summary>
    static void Points(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Touch(Find<DeployPoints>("Camera").point);
        }
    }

    [Fact]
    public void Level1Starts()
    {
        // The music should fade in from its starting volume. Up to 20 s are allowed because
        // enemies first appear after 8.4 s; at least one cloud must be turned white.
        Load("Level 1");
        AudioSource music = AudioManager.Instance.musicSource;
        float volume = music.volume;
        Run(1f);
        Assert.Contains("music Dia", output.ToString());
        Assert.Equal("Dia", music.clip.name);
        Assert.True(music.volume > volume);
        Assert.Equal("0 POINTS", Find<ScoreManager>("Canvas").scoreText.text);
        bool points = false, birds = false, spikes = false, clouds = false;
        RunUntil(() =>
        {
            points |= Object.FindObjectsOfType<Point>().Length > 0;
            birds |= Object.FindObjectsOfType<Bird>().Length > 0;
            spikes |= Object.FindObjectsOfType<Spike>().Length > 0;
            clouds |= Array.Exists(Object.FindObjectsOfType<Cloud>(), cloud => cloud.newColor.Equals(new Color(1, 1, 1, 1)));
            return points && birds && spikes && clouds;
        }, 20f);
        Assert.True(points && birds && spikes && clouds);
    }

    [Fact]
    public void SpikesComeSinglyUntilTheCountdownSendsAPair()
    {
        Load("Level 1");
        // Moving the balloon out of the way keeps spikes from killing it while the waves are
        // counted.
        GameObject.Find("Ballon").transform.position = new Vector2(100f, -10f);
        var seen = new System.Collections.Generic.HashSet<Spike>();
        var waves = new System.Collections.Generic.List<int>();
        RunUntil(() =>
        {
            // seen.Add is true only for a spike not yet seen, so this counts the spikes that are
            // new in this frame.
            int added = Array.FindAll(Object.FindObjectsOfType<Spike>(), seen.Add).Length;
            if (added > 0)
            {
                waves.Add(added);
            }
            return added == 2;
        }, 120f);
        // Two to four single spikes come first, then one frame brings a pair.
        Assert.InRange(waves.Count, 3, 5);
        Assert.Equal(2, waves[waves.Count - 1]);
        Assert.All(waves.GetRange(0, waves.Count - 1), wave => Assert.Equal(1, wave));
    }

    [Fact]
    public void SteeringStopsAtTheWall()
    {
        Load("Level 1");
        Transform ballon = GameObject.Find("Ballon").transform;
        // Holding right for 2 s should reach the wall at x between 8 and 9. Then x must not change
        // for 0.5 s. Holding left for 0.5 s should move it back about 4 units, which is 8 units
        // per second.
        Input.SetAxis("Horizontal", 1f);
        Run(2f);
        float stopped = ballon.position.x;
        Assert.InRange(stopped, 8f, 9f);
        Run(0.5f);
        Assert.Equal(stopped, ballon.position.x);
        Input.SetAxis("Horizontal", -1f);
        Run(0.5f);
        Assert.InRange(ballon.position.x, stopped - 4.1f, stopped - 3.9f);
    }

    [Fact]
    public void APointScores()
    {
        Load("Level 1");
        GameObject point = Touch(Find<DeployPoints>("Camera").point);
        Assert.Equal(1, Find<ScoreManager>("Canvas").score);
        Assert.Equal("1 POINTS", Find<ScoreManager>("Canvas").scoreText.text);
        // The stub's == makes a destroyed object equal null, so this checks that the point was
        // destroyed.
        Assert.True(point == null);
        Assert.Contains("sfx Coleta", output.ToString());
    }

    [Fact]
    public void AnEnemyKillsAndTheLevelStartsAgain()
    {
        Load("Level 1");
        Player player = Find<Player>("Ballon");
        Touch(Find<DeployBirds>("Camera").bird);
        Assert.True(player.Dead);
        Assert.True(GameObject.Find("Ballon") == null);
        Assert.True(AudioManager.Instance.musicSource.mute);
        Assert.Contains("sfx Dead", output.ToString());
        // The balloon is still gone at 8 s. The level has been reloaded by 9 s.
        Run(8f);
        Assert.True(GameObject.Find("Ballon") == null);
        Run(1f);
        Assert.Equal("Level 1", Scene());
        Assert.False(Find<Player>("Ballon").Dead);
        Assert.Equal("0 POINTS", Find<ScoreManager>("Canvas").scoreText.text);
        Assert.False(AudioManager.Instance.musicSource.mute);
        // The kept AudioManager follows the new level's score: the music fades at the target.
        Run(2f);
        // Fifty points reach the level's target, so the volume must fall within the next 0.2 s.
        Points(50);
        float volume = AudioManager.Instance.musicSource.volume;
        Run(0.2f);
        Assert.True(AudioManager.Instance.musicSource.volume < volume);
    }

    [Fact]
    public void FiftyPointsLeadToTheQuiz()
    {
        Load("Level 1");
        Points(50);
        // The flag is read one frame after the last point.
        Engine.Frame();
        Assert.True(Find<DeployClouds>("Camera").Next);
        RunUntil(() => Scene() == "Question", 6f);
        Engine.Frame();
        Assert.Equal("Question", Scene());
        Assert.Equal(2, NextLevel.level);
        Assert.Equal("Quiz", AudioManager.Instance.musicSource.clip.name);
        Questionary quiz = Find<Questionary>("Canvas");
        float[] heights = { quiz.B1.transform.position.y, quiz.B2.transform.position.y, quiz.B3.transform.position.y, quiz.B4.transform.position.y };
        // All four answer buttons must sit at different heights.
        Assert.Equal(4, new System.Collections.Generic.HashSet<float>(heights).Count);
        Assert.False(string.IsNullOrEmpty(quiz.Pergunta.text));
    }

    [Fact]
    public void AnAnswerLeadsToTheNextLevel()
    {
        Load("Question");
        Questionary quiz = Find<Questionary>("Canvas");
        // Answering plays one of the two sounds. The next level loads between 6.9 s and 7.1 s
        // later.
        quiz.Insert();
        Assert.True(quiz.final);
        Assert.Matches("sfx (Acertou|Miseravel)", output.ToString());
        Run(6.9f);
        Assert.Equal("Question", Scene());
        Run(0.2f);
        Assert.Equal("Level 2", Scene());
        Assert.Equal("Tarde", AudioManager.Instance.musicSource.clip.name);
        // In Level 2 the clouds turn orange within 7 s.
        RunUntil(() => Array.Exists(Object.FindObjectsOfType<Cloud>(), cloud => cloud.newColor.Equals(Orange)), 7f);
        Assert.Contains(Object.FindObjectsOfType<Cloud>(), cloud => cloud.GetComponent<SpriteRenderer>().color.Equals(Orange));

        // The level counter has moved on, so the second answer leads to Level 3.
        Load("Question");
        Find<Questionary>("Canvas").Insert();
        Run(7.1f);
        Assert.Equal("Level 3", Scene());
    }

    [Fact]
    public void TheSunMovesOnAPoint()
    {
        Load("Level 2");
        Points(1);
        Engine.Frame();
        // One point puts the sun at x = -8.
        Assert.Equal(-8f, GameObject.Find("Sun").transform.position.x);
    }

    [Fact]
    public void Level3RepeatsWithTheScoreCarried()
    {
        Load("Level 3");
        Points(50);
        // Leaving Level 3 stores the 50 points and sets repeat to 2.
        RunUntil(() => Scene() == "Question", 6f);
        Assert.Equal(50, NextLevel.points);
        Assert.Equal(2f, NextLevel.repeat);

        Load("Level 3");
        Assert.Equal("50 POINTS", Find<ScoreManager>("Canvas").scoreText.text);
        // The score starts from the carried 50: 50 + 49 = 99 does not meet the target, while 100
        // does.
        Points(49);
        Engine.Frame();
        Assert.False(Find<DeployClouds>("Camera").Next);
        Points(1);
        Engine.Frame();
        Assert.True(Find<DeployClouds>("Camera").Next);
    }

    [Fact]
    public void DyingInTheRepeatedLevel3UnderItsTargetRetries()
    {
        // A death with 60 carried points must reload Level 3 and leave repeat at 2.
        NextLevel.points = 60;
        NextLevel.repeat = 2;
        Load("Level 3");
        Touch(Find<DeployBirds>("Camera").bird);
        // The loop stops when the balloon is back or the scene has changed.
        RunUntil(() => GameObject.Find("Ballon") != null || Scene() != "Level 3", 20f);
        Assert.Equal("Level 3", Scene());
        Assert.Equal(2f, NextLevel.repeat);
    }

    [Fact]
    public void MusicWithNoClipIsLoggedAndNotPlayed()
    {
        Load("Level 1");
        // No clip is named Chuva, so an error is logged, the Dia clip keeps playing and nothing
        // new is played.
        AudioManager.Instance.PlayMusic("Chuva");
        Assert.Contains("Musica nao encontrada!", log.ToString());
        Assert.Equal("Dia", AudioManager.Instance.musicSource.clip.name);
        Assert.DoesNotContain("Chuva", output.ToString());
    }

    [Fact]
    public void BirdsSpeedUpAsTheScorePassesItsSteps()
    {
        Load("Level 1");
        DeployBirds birds = Find<DeployBirds>("Camera");
        ScoreManager score = Find<ScoreManager>("Canvas");
        // Scores of 6 and 10 give the same scales. At 11 inScale rises from 1.5 to 2 and deScale
        // falls from 3.9 to 3.6, so a step lies between 10 and 11.
        score.score = 6;
        Engine.Frame();
        Assert.Equal(1.5f, birds.inScale, 0.001f);
        Assert.Equal(3.9f, birds.deScale, 0.001f);
        score.score = 10;
        Engine.Frame();
        Assert.Equal(1.5f, birds.inScale, 0.001f);
        Assert.Equal(3.9f, birds.deScale, 0.001f);
        score.score = 11;
        Engine.Frame();
        Assert.Equal(2f, birds.inScale, 0.001f);
        Assert.Equal(3.6f, birds.deScale, 0.001f);
    }
}
