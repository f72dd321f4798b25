using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleButton:MonoBehaviour
{


    Animator anim;
    AudioSource audioSource;
    [SerializeField] GameObject getInto;


    // Start is called before the first frame update
    void Start()
    {
        this.anim=getInto.GetComponent<Animator>();
        this.audioSource=this.GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Plays the entry animation and sound, then loads the tutorial scene "0" after 1.5 seconds of
    /// scaled time.
    /// </summary>
    public void StartGame()
    {
        anim.SetTrigger("StartTrigger");
        audioSource.Play();
        
        this.Invoke("StartTutorial",1.5f);

    }

    void StartTutorial()
    {
        SceneManager.LoadScene("0");
    }
}
