/*
 * Runs the quiz scene between levels. Start picks one of 25 questions at random, fills the
 * question label and the four answer labels, and shuffles the four buttons into distinct vertical
 * slots. Insert, the public entry point, sets final, plays one of two sound effects at random and
 * starts Fim. After seven seconds Fim calls Levels, which loads the level chosen in Start through
 * the static NextLevel.level. While final is false, the four cloud coroutines tick every 0.03
 * seconds without spawning, and once it is set each one drops a cloud prefab on every tick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Questionary : MonoBehaviour
{

    public GameObject cloud1;
    public GameObject cloud2;
    public GameObject cloud3;
    public GameObject cloud4;

    public Text Pergunta;
    public Text Alt1;
    public Text Alt2;
    public Text Alt3;
    public Text Alt4;

    public Button B1;
    public Button B2;
    public Button B3;
    public Button B4;
    /// <summary>
    /// Question number drawn in Start, from 1 to 25, which selects the branch that fills the
    /// labels.
    /// </summary>
    int Question;
    /// <summary>
    /// Result of the coin flip in Insert, either 1 or 2.
    /// </summary>
    int audioChance;

    /// <summary>
    /// Set by Insert, this gates all four cloud spawners, and Levels clears it again just before it
    /// loads a scene.
    /// </summary>
    [HideInInspector] public bool final;

    /// <summary>
    /// Vertical world positions for B1 to B4. Once the shuffle in Start finishes, each holds a
    /// different one of -2, -5, -8 and -11.
    /// </summary>
    int[] pos = new int[4];
    /// <summary>
    /// Tick intervals of the four cloud coroutines. All of them stay at 0.03 seconds, because the
    /// only writes set respawnTime4 back to that same value.
    /// </summary>
    float respawnTime1 = 0.03f;
    float respawnTime2 = 0.03f;
    float respawnTime3 = 0.03f;
    float respawnTime4 = 0.03f;

    private Vector2 screenBounds;

    AudioManager am;
    
    void Start()
    {
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        // A stored level other than 2 or 3 (such as 0 or 1) leads to Level 2. A stored 2 or 3
        // leads to Level 3, so every quiz after the first one points to Level 3.
        if(NextLevel.level != 2 && NextLevel.level != 3)
        {
            NextLevel.level = 2;
        }
        else
        {
            NextLevel.level = 3;
        }
        // Seeded with duplicates, so the shuffle loop below runs at least once.
        pos[0] = -2;
        pos[1] = -2;
        pos[2] = -5;
        pos[3] = -5;

        // Repeats until all four entries differ. Every value written is -2, -5, -8 or -11, and the
        // seed values are among them, so four distinct entries must be a permutation of those
        // slots. One pass can write the same index more than once and leave another index with an
        // old value. For example, drawing indexes 2, 0, 0, 3 turns {-2,-2,-5,-5} into
        // {-8,-2,-2,-11}, which still has a duplicate and so goes round again.
        while(pos[0]== pos[1] || pos[0] == pos[2] || pos[0] == pos[3] || pos[1] == pos[2] || pos[1] == pos[3] || pos[2] == pos[3])
        {
            pos[Random.Range(0,4)] = -2;
            pos[Random.Range(0,4)] = -5;
            pos[Random.Range(0,4)] = -8;
            pos[Random.Range(0,4)] = -11;
            
        }

        // Only y comes from the shuffle. Every button stays at x 0, so the vertical order changes
        // but the column does not.
        B1.transform.position = new Vector2(0, pos[0]);
        B2.transform.position = new Vector2(0, pos[1]);
        B3.transform.position = new Vector2(0, pos[2]);
        B4.transform.position = new Vector2(0, pos[3]);
        
        // The integer Random.Range excludes its upper bound, so this yields 1 to 25, and each
        // value matches one branch below.
        Question = Random.Range(1,26);

        if (Question == 1)
        {
            // Each branch writes the question label and all four answer labels, so every label is
            // overwritten whichever number is drawn.
            Pergunta.text = "Qual o órgão responsável pelo componente visão do sistema sensorial?";
            Alt1.text = "Olhos";
            Alt2.text = "Fossas nasais";
            Alt3.text = "Pele";
            Alt4.text = "Boca";
        }
        else if (Question == 2)
        {
            Pergunta.text = "Qual a célula principal do tecido nervoso?";
            Alt1.text = "Neurônio";
            Alt2.text = "Peróxidos";
            Alt3.text = "Centríolos";
            Alt4.text = "Cloroplasto";
        }
        else if (Question == 3)
        {
            Pergunta.text = "Qual a função da bile?";
            Alt1.text = "Facilita absorção de gorduras";
            Alt2.text = "Regula a entrada de substâncias";
            Alt3.text = "Regula os hormônios";
            Alt4.text = "Facilita na secreção";
        }
        else if (Question == 4)
        {
            Pergunta.text = "Qual a função do sistema cardiovascular?";
            Alt1.text = "Levar os nutrientes para as células";
            Alt2.text = "Regula os hormônios";
            Alt3.text = "Digerir os alimentos";
            Alt4.text = "Absorver oxigênio";
        }
        else if (Question == 5)
        {
            Pergunta.text = "Qual a função das microvilosidades?";
            Alt1.text = "Aumentar a absorção de alimentos";
            Alt2.text = "Produz o suco gástrico";
            Alt3.text = "Responsável pela secreção dos alimento";
            Alt4.text = "Responsável pela entrada de oxigênio";
        }
        else if (Question == 6)
        {
            Pergunta.text = "Qual sistema responsável pela reprodução humana?";
            Alt1.text = "Sistema reprodutor";
            Alt2.text = "Sistema endócrino";
            Alt3.text = "Sistema digestório";
            Alt4.text = "Sistema reator";
        }
        else if (Question == 7)
        {
            Pergunta.text = "O sistema respiratório é dividido em:";
            Alt1.text = "Trato respiratório inferior e superior";
            Alt2.text = "Fato respiratório inferior e superior ";
            Alt3.text = "Sistema respiratório inferior e superior";
            Alt4.text = "Sistema respiratório setentrional e meridional";
        }
        else if (Question == 8)
        {
            Pergunta.text = "Qual gl�ndula pertence ao sistema endócrino?";
            Alt1.text = "Tireoide";
            Alt2.text = "Glândula Salivares";
            Alt3.text = "Glândulas Sebáceas";
            Alt4.text = "Glândula sudoríparas";
        }
        else if (Question == 9)
        {
            Pergunta.text = "O sistema nervoso é dividido em:";
            Alt1.text = "Sistema nervoso Central e periférico";
            Alt2.text = "Sistema nervoso Central, setentrional e meridional";
            Alt3.text = "Sistema nervoso direito e esquerdo";
            Alt4.text = "Sistema nervoso superior e inferior";
        }
        else if (Question == 10)
        {
            Pergunta.text = "O reflexo é uma reação rápida e involuntária que ocorre por causa de";
            Alt1.text = "da medula espinhal";
            Alt2.text = "dos gânglios";
            Alt3.text = "do encéfalo";
            Alt4.text = "do cerebelo";
        }
        else if (Question == 11)
        {
            Pergunta.text = "A pele é o maior orgão do corpo humano e é formada pelos tecidos";
            Alt1.text = "epitelial e conjuntivo";
            Alt2.text = "muscular e nervoso.";
            Alt3.text = "epitelial e muscular.";
            Alt4.text = "nervoso e epitelial.";
        }
        else if (Question == 12)
        {
            Pergunta.text = "Analise as alternativas e marque aquela que apresenta a função exercida pelos vasos linfáticos no nosso corpo.";
            Alt1.text = "Drenar e transportar a linfa";
            Alt2.text = "Promover a fagocitose de particulas estranhas.";
            Alt3.text = "Filtrar organismos nocivos á saúde";
            Alt4.text = "Produzir linfa.";
        }
        else if (Question == 13)
        {
            Pergunta.text = "Durante a locomoção, o movimento é efetuado pelo esforço:";
            Alt1.text = "de tração dos músculos sobre os ossos";
            Alt2.text = "dos ossos sobre os músculos estriados.";
            Alt3.text = "de tração dos músculos.";
            Alt4.text = "dos ossos sobre as articulações.";
        }
        else if (Question == 14)
        {
            Pergunta.text = "A hematose ocorre:";
            Alt1.text = "nos alvéolos pulmonares";
            Alt2.text = "na matriz citoplasmática";
            Alt3.text = "nos átrios cardíacos";
            Alt4.text = "nos ventrículos cardíacos";
        }
        else if (Question == 15)
        {
            Pergunta.text = "Assinale a alternativa que apresenta uma estrutura comum ao sistema respiratório e digestivo";
            Alt1.text = "Faringe";
            Alt2.text = "Brânquios";
            Alt3.text = "Pulmão";
            Alt4.text = "Esôfago";
        }
        else if (Question == 16)
        {
            Pergunta.text = "Analise as alternativas a seguir e marque aquela que NãO descreve uma função do sistema nervoso.";
            Alt1.text = "transportar de nutrientes e oxigênio para o corpo.";
            Alt2.text = "captar e interpretar estímulos do ambiente.";
            Alt3.text = "transportar informações.";
            Alt4.text = "controlar a atividade dos músculos.";           
        }
        else if (Question == 17)
        {
            Pergunta.text = "As glândulas salivares atuam no sistema digestório desenvolvendo a seguinte função:";
            Alt1.text = "Amolecendo os alimentos para entrada no tubo digestório";
            Alt2.text = "Liberando substáncias que permitem a identificação dos sabores.";
            Alt3.text = "Diluindo as substáncias para que não cheguem ao tubo digestório.";
            Alt4.text = "Lubrificando do tubo digestório";
        }
        else if (Question == 18)
        {
            Pergunta.text = "Os ossos são órgãos do corpo humano responsáveis por diversas funções, EXCETO";
            Alt1.text = "Reserva de vitaminas";
            Alt2.text = "Apoio para realização dos movimentos";
            Alt3.text = "Proteção de órgãos internos";
            Alt4.text = "Sustentação do corpo";
        }
        else if (Question == 19)
        {
            Pergunta.text = "Os nossos sentidos captam as informações do meio externo e, para isso, utilizam células sensoriais especializadas chamadas de:";
            Alt1.text = "exteroceptores.";
            Alt2.text = "proprioceptores.";
            Alt3.text = "interoceptores.";
            Alt4.text = "mecanorreceptores";
        }
        else if (Question == 20)
        {
            Pergunta.text = "Qual dos seguintes comportamentos envolve maior número de órgãos do sistema nervoso?";
            Alt1.text = "Preencher uma ficha de identificação.";
            Alt2.text = "Piscar com a aproximação brusca de um objeto.";
            Alt3.text = "Salivar ao sentir o aroma de comida gostosa.";
            Alt4.text = "Retirar bruscamente a mão ao tocar um objeto muito quente.";
        }
        else if (Question == 21)
        {
            Pergunta.text = "O esqueleto humano pode ser dividido em axial e apendicular. Entre os ossos citados a seguir, marque o único encontrado no esqueleto apendicular.";
            Alt1.text = "Costelas.";
            Alt2.text = "Crânio.";
            Alt3.text = "Esterno.";
            Alt4.text = "Rádio.";
        }
        else if (Question == 22)
        {
            Pergunta.text = "apenas ossos que fazem parte do tronco:";
            Alt1.text = "Ulna, fêmur e fíbula";
            Alt2.text = "Patela, ulna e clavícula";
            Alt3.text = "Maxilar, vértebras e rádio";
            Alt4.text = "Esterno, costelas e vértebras.";
        }
        else if (Question == 23)
        {
            Pergunta.text = "O cerebelo é uma importante região do encéfalo, relacionada com";
            Alt1.text = "a coordenação de movimentos e o equil�brio do corpo";
            Alt2.text = "a respiração e a deglutição.";
            Alt3.text = "o controle dos batimentos cardáacos.";
            Alt4.text = "a memória, inteligência, emoção e razão.";
        }
        else if (Question == 24)
        {
            Pergunta.text = "Sobre os tecidos epiteliais NãO é CORRETO afirmar que:";
            Alt1.text = "São sempre formados por células pavimentosas dispostas em camadas.";
            Alt2.text = "Não apresentam vascularização.";
            Alt3.text = "Sempre se apoiam sobre tecido conjuntivo.";
            Alt4.text = "São nutridos por difusão.";
        }
        else if (Question == 25)
        {
            Pergunta.text = "No olho humano, encontramos dois tipos de fotorreceptores:";
            Alt1.text = "cones e bastonetes";
            Alt2.text = "retina e cones.";
            Alt3.text = "íris e retina.";
            Alt4.text = "pupila e íris.";
        }
        
        // World point of the top-right screen corner. The cloud spawners treat its x as the
        // half-width and use its y to place clouds two units above the top.
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height, Camera.main.transform.position.z));

        // All four loops start at once and run for the life of this object, but they only produce
        // clouds after final is set.
        StartCoroutine(CloudWave1());
        StartCoroutine(CloudWave2());
        StartCoroutine(CloudWave3());
        StartCoroutine(CloudWave4());
    }  
    
    /// <summary>
    /// Marks the quiz as finished and plays one of two clips chosen at random. Nothing here reads
    /// which button or alternative was involved.
    /// </summary>
    public void Insert()
    {       
        final = true;
        // The integer Random.Range excludes 3, so the result is 1 or 2 and each branch is taken
        // about half the time.
        audioChance = Random.Range(1,3);
        Debug.Log(audioChance);
        if(audioChance == 1)
        {
            // Plays through the static AudioManager.Instance, not through the am reference found
            // in Start.
            AudioManager.Instance.PlaySFX("Acertou");
        }
        else if(audioChance >= 2)
        {
            AudioManager.Instance.PlaySFX("Miseravel");
        }

        // Clouds keep falling during Fim's seven-second wait, until Levels loads the next scene.
        StartCoroutine(Fim());
    }

    /// <summary>
    /// Loads the scene matching the value Start stored in NextLevel.level. For any other value it
    /// only destroys the AudioManager object and loads nothing.
    /// </summary>
    void Levels()
    {
        Destroy(GameObject.Find("AudioManager"));
        if (NextLevel.level == 2)
        {
            final = false;
            SceneManager.LoadScene("Level 2");
        }
        else if(NextLevel.level == 3)
        {
            final = false;
            SceneManager.LoadScene("Level 3");
        }
        
    }

    /// <summary>
    /// Each of the four spawners does nothing until final is true. After that it drops its own
    /// cloud prefab at a random x across the full screen width, two units above the top.
    /// </summary>
    void Spawn1()
    {
        if (final)
        {
            // Resets respawnTime4 to its initial 0.03, so CloudWave4 keeps the same tick.
            respawnTime4 = 0.03f;
            var a = Instantiate(cloud1);
            a.transform.position = new Vector2(Random.Range(-screenBounds.x, screenBounds.x), screenBounds.y + 2);
        }        
    }
    void Spawn2()
    {
        if (final)
        {
            respawnTime4 = 0.03f;
            var a = Instantiate(cloud2);
            a.transform.position = new Vector2(Random.Range(-screenBounds.x, screenBounds.x), screenBounds.y + 2);
        }        
    }
    void Spawn3()
    {
        if (final)
        {
            respawnTime4 = 0.03f;
            var a = Instantiate(cloud3);
            a.transform.position = new Vector2(Random.Range(-screenBounds.x, screenBounds.x), screenBounds.y + 2);
        }        
    }
    void Spawn4()
    {
        if (final)
        {
            respawnTime4 = 0.03f;
            var a = Instantiate(cloud4);
            a.transform.position = new Vector2(Random.Range(-screenBounds.x, screenBounds.x), screenBounds.y + 2);
        }        
    }

    /// <summary>
    /// Checks every respawnTime1 seconds, roughly 33 times a second, whether or not final is set.
    /// </summary>
    IEnumerator CloudWave1()
    {
        while (true)
        { 
            yield return new WaitForSeconds(respawnTime1);          
            Spawn1();     
        }
    }
    IEnumerator CloudWave2()
    {
        while (true)
        { 
            yield return new WaitForSeconds(respawnTime2);          
            Spawn2();     
        }
    }
    IEnumerator CloudWave3()
    {
        while (true)
        { 
            yield return new WaitForSeconds(respawnTime3);          
            Spawn3();     
        }
    }
    IEnumerator CloudWave4()
    {
        while (true)
        { 
            yield return new WaitForSeconds(respawnTime4);          
            Spawn4();     
        }
    }
    /// <summary>
    /// Waits seven seconds and then calls Levels. The loop makes the call again every seven seconds
    /// for as long as the coroutine stays alive.
    /// </summary>
    IEnumerator Fim()
    {   
        while(true)
        {
            yield return new WaitForSeconds(7);  
            Levels();
        }
    }  
    
}
