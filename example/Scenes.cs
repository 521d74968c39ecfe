/*
 * Builds each scene's objects in code. Register sets a 540 by 960 portrait screen and maps each
 * scene name to a builder that SceneManager runs when that scene loads. The three levels share
 * Level, which makes the camera and its bird, cloud and point deployers, the balloon, the walls,
 * the score canvas and the audio; each level then adds its own spawner or object. Question instead
 * builds the quiz canvas with four buttons, labels and clouds. Objects made by GameObject.Prefab
 * stay out of the scene and serve only as originals handed to scripts, while everything else is
 * live as soon as it is made.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The Unity host's part: the objects that each scene holds and the fields that it wires, in plain form.
public static class Scenes
{
    public static void Register()
    {
        // With MainCamera's orthographic size 16, the aspect 540/960 = 0.5625 gives a half width
        // of 16 × 0.5625 = 9 world units.
        Screen.width = 540;
        Screen.height = 960;
        SceneManager.AddScene("Level 1", () =>
        {
            GameObject spike = Thing("spike", "Enemy");
            spike.AddComponent<Spike>().Speed = 4f;
            // Level returns the camera, so the spike deployer shares the camera's object with the
            // bird, cloud and point deployers.
            Level().AddComponent<DeploySpikes>().spike = spike;
        });
        SceneManager.AddScene("Level 2", () =>
        {
            Level();
            // The sun is a live object rather than a prefab, and Show finds it by the name "Sun".
            new GameObject("Sun").AddComponent<Sun>().transform.position = new Vector2(-8.35f, 10.47f);
        });
        SceneManager.AddScene("Level 3", () =>
        {
            DeployStars stars = Level().AddComponent<DeployStars>();
            stars.star1 = Star("star1", 1f);
            stars.star2 = Star("star2", 1.5f);
            stars.star3 = Star("star3", 2f);
        });
        // Question builds no Level, so that scene has no balloon, score, walls or deployers.
        SceneManager.AddScene("Question", Question);
    }

    // A level's objects; returns the camera, which holds the deployers.
    static GameObject Level()
    {
        GameObject camera = MainCamera();
        DeployBirds birds = camera.AddComponent<DeployBirds>();
        birds.bird = Bird("bird", 3f, 0.5f);
        birds.redBird = Bird("redBird", 5f, 0.8f);
        DeployClouds clouds = camera.AddComponent<DeployClouds>();
        clouds.cloud1 = Cloud("cloud1", 2f);
        clouds.cloud2 = Cloud("cloud2", 2.5f);
        clouds.cloud3 = Cloud("cloud3", 3f);
        clouds.cloud4 = Cloud("cloud4", 3.5f);
        GameObject point = Thing("point", "Coletavel");
        point.AddComponent<Point>().Speed = 4f;
        camera.AddComponent<DeployPoints>().point = point;

        // Show looks the balloon up by this exact name. It starts at y -10, in the lower part of a
        // view spanning -16 to 16.
        GameObject ballon = new GameObject("Ballon");
        ballon.transform.position = new Vector2(0f, -10f);
        ballon.AddComponent<Player>().Speed = 8f;
        ballon.AddComponent<Rigidbody2D>();
        // This box is solid, so it meets the walls' solid boxes through OnCollisionStay2D each
        // overlapping frame, and it meets trigger boxes through OnTriggerEnter2D.
        Box(ballon, 1.5f, 2f);
        new GameObject("SceneMenager").AddComponent<SceneMenager>();
        ScoreManager score = new GameObject("Canvas").AddComponent<ScoreManager>();
        score.scoreText = score.gameObject.AddComponent<Text>();
        // Each scene makes its own AudioManager with the same four music and six effect sounds.
        Audio();
        foreach (float x in new[] { -9.5f, 9.5f })
        {
            GameObject wall = new GameObject("Wall");
            wall.tag = "Wall";
            wall.transform.position = new Vector2(x, 0f);
            // Walls 1 unit wide at x ±9.5 have inner faces at ±9, the screen's edges. At 40 units
            // tall they span y -20 to 20, beyond the view's ±16.
            Box(wall, 1f, 40f);
        }
        return camera;
    }

    static void Question()
    {
        MainCamera();
        Audio();
        GameObject canvas = new GameObject("Canvas");
        Questionary quiz = canvas.AddComponent<Questionary>();
        quiz.Pergunta = canvas.AddComponent<Text>();
        GameObject[] clouds = new GameObject[4];
        Button[] buttons = new Button[4];
        Text[] labels = new Text[4];
        // Index i ties button B(i+1), its label and cloud(i+1) together. The tuples after the loop
        // hand them on to B1 to B4, Alt1 to Alt4 and cloud1 to cloud4 in that same order.
        for (int i = 0; i < 4; i++)
        {
            GameObject button = new GameObject("B" + (i + 1));
            buttons[i] = button.AddComponent<Button>();
            // Each label sits on its button's object and shares its transform. Until something
            // moves them, all are at y 0, and the console's order falls back to Alt1 to Alt4.
            labels[i] = button.AddComponent<Text>();
            clouds[i] = GameObject.Prefab("cloud" + (i + 1));
            clouds[i].AddComponent<CloudQuestionary>();
            clouds[i].AddComponent<SpriteRenderer>();
            clouds[i].AddComponent<Rigidbody2D>();
        }
        (quiz.B1, quiz.B2, quiz.B3, quiz.B4) = (buttons[0], buttons[1], buttons[2], buttons[3]);
        (quiz.Alt1, quiz.Alt2, quiz.Alt3, quiz.Alt4) = (labels[0], labels[1], labels[2], labels[3]);
        (quiz.cloud1, quiz.cloud2, quiz.cloud3, quiz.cloud4) = (clouds[0], clouds[1], clouds[2], clouds[3]);
    }

    // A portrait view: the screen's top right corner is at about (9, 16).
    static GameObject MainCamera()
    {
        GameObject camera = new GameObject("Camera");
        // At z -10 the camera sits in front of the scene. ScreenToWorldPoint adds a point's z to
        // this.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>().orthographicSize = 16f;
        return camera;
    }

    static void Audio()
    {
        AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        audio.musicSource = audio.gameObject.AddComponent<AudioSource>();
        audio.sfxSource = audio.gameObject.AddComponent<AudioSource>();
        audio.musicSounds = Sounds("Dia", "Tarde", "Noite", "Quiz");
        audio.sfxSounds = Sounds("Passaro", "Irra", "Coleta", "Dead", "Acertou", "Miseravel");
    }

    static Sound[] Sounds(params string[] names)
    {
        // Each clip takes its sound's name, so a played clip prints under the Sound's own name.
        return System.Array.ConvertAll(names, name => new Sound { name = name, clip = new AudioClip(name) });
    }

    static GameObject Bird(string name, float speedX, float speedY)
    {
        GameObject gameObject = Thing(name, "Enemy");
        Bird bird = gameObject.AddComponent<Bird>();
        bird.SpeedX = speedX;
        bird.SpeedY = speedY;
        return gameObject;
    }

    // What the balloon meets: a prefab with a body and a trigger box.
    static GameObject Thing(string name, string tag)
    {
        GameObject thing = GameObject.Prefab(name);
        thing.tag = tag;
        thing.AddComponent<Rigidbody2D>();
        // As a trigger, the balloon's meeting with this thing sends OnTriggerEnter2D once as the
        // overlap begins, rather than a collision message every frame.
        Box(thing, 1f, 1f).isTrigger = true;
        return thing;
    }

    static GameObject Cloud(string name, float speed)
    {
        GameObject cloud = GameObject.Prefab(name);
        cloud.AddComponent<Cloud>().Speed = speed;
        // Clouds get no collider, so they move by velocity but never take part in overlap checks.
        cloud.AddComponent<SpriteRenderer>();
        cloud.AddComponent<Rigidbody2D>();
        return cloud;
    }

    static GameObject Star(string name, float speed)
    {
        GameObject star = GameObject.Prefab(name);
        star.AddComponent<Star>().Speed = speed;
        // Stars have no SpriteRenderer and no collider, so Show counts them only on the stars
        // line.
        star.AddComponent<Rigidbody2D>();
        return star;
    }

    static Collider2D Box(GameObject gameObject, float width, float height)
    {
        Collider2D box = gameObject.AddComponent<Collider2D>();
        // The box stays centred on its object, and this size replaces the default of 1 by 1.
        box.size = new Vector2(width, height);
        return box;
    }
}
