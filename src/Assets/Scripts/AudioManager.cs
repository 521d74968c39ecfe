/*
 * Keeps one music and effects player that outlives scene loads, picks a music track from the
 * active scene name, and fades the music volume every frame. Player reports death through
 * playerDead and calls PlaySFX and ToggleMusic, while other scripts reach the player through the
 * static Instance. The fades depend on the score in the scene's ScoreManager and on the final flag
 * of the scene's Questionary, and both are looked up again after each scene change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
[System.Serializable]
public class Sound{
    public string name;
    public AudioClip clip;
}

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance that wakes; any later copy destroys itself in Awake.
    /// </summary>
    public static AudioManager Instance;
    public Sound[] musicSounds, sfxSounds;
    public AudioSource musicSource , sfxSource;
    /// <summary>
    /// This is the level the fades raise and lower. It starts at zero, so each scene's music begins
    /// silent and fades in.
    /// </summary>
    private float modificarVolume;
    private Player pl;
    private ScoreManager sm;
    private Questionary qe;
    public bool playerDead;
    private string sceneName;
    void Awake(){
        if(Instance == null){
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }else{
	        Destroy(gameObject);
        }
    }
    void Start(){
        sm = GameObject.Find("Canvas").GetComponent<ScoreManager>();
        qe = GameObject.Find("Canvas").GetComponent<Questionary>();
        sceneName = SceneManager.GetActiveScene().name;
        switch(sceneName){
            case("Level 1"):
            PlayMusic("Dia");
            break;
            case("Level 2"):
            PlayMusic("Tarde");
            break;
            case("Level 3"):
            PlayMusic("Noite");
            break;
            case("Question"):
            PlayMusic("Quiz");
            break;
        }
        // Applies the current fade level at once, which is zero on first load.
        MusicVolume(modificarVolume);
    }
    void Update(){
        //a cena mudou e este objeto ficou (Retry): ler a nova cena
        if(sm == null && qe == null){
            Start();
        }
        if(sceneName == "Question" && qe.final){
            if(modificarVolume > 0){
                // Fades out by 0.005 per frame, so music at 0.8 goes silent after 160 frames.
                modificarVolume -= 0.005f;
                MusicVolume(modificarVolume);
            }
        }else if(sceneName == "Question" && !qe.final){
            if(modificarVolume < 0.8){
                modificarVolume += 0.002f;
                MusicVolume(modificarVolume);
            }
        }else{ 
            if(!playerDead && musicSource.mute == true){
                musicSource.mute = false;
            }
            if(playerDead && modificarVolume != 0){
                modificarVolume = 0;
            }
            // Fades out once the level target is reached, e.g. 50 points when repeat is 1.
            // Otherwise, while the player lives, it fades in by 0.001 per frame and reaches 0.8
            // after 800 frames.
            if(sm.score >= 50 * NextLevel.repeat){
                if(modificarVolume > 0){
                    modificarVolume -= 0.005f;
                    MusicVolume(modificarVolume);
                }
            }else if(modificarVolume < 0.8 && !playerDead){
                modificarVolume += 0.001f;
                MusicVolume(modificarVolume);
            }
        }
    }
    public void PlayMusic(string name){
        Sound s = System.Array.Find(musicSounds, x => x.name == name);
        if(s == null){
            Debug.Log("Musica nao encontrada!");
        }else{
            musicSource.clip = s.clip;
            musicSource.Play();
        }
    }
    public void PlaySFX(string name){
        Sound s = System.Array.Find(sfxSounds, x => x.name == name);
        if(s == null){
            Debug.Log("Musica nao encontrada!");
        }else{
            sfxSource.PlayOneShot(s.clip);
        }
    }
    public void MusicVolume(float volume){
        musicSource.volume = volume;
    }
    public void ToggleMusic(){
        musicSource.mute = !musicSource.mute;
    }
}
