/*
 * While PlayerPosition.isPlaying is true and a Player-tagged collider stays in this trigger,
 * pressing Up or W plays this object's AudioSource and loads the scene named "0.1".
 */
using UnityEngine;

public class TutorialSceneDoor : MonoBehaviour
{
    [SerializeField]
    private GameObject player;

    private AudioSource audioSource;
    
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay(Collider other)
    {
        if(PlayerPosition.isPlaying)
        {
            if(other.gameObject.tag == "Player")
            {
                if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
                {
                    audioSource.Play();
                    // Loading a scene this way unloads the current scene's objects, this door
                    // included.
                    UnityEngine.SceneManagement.SceneManager.LoadScene("0.1");
                }
            }
        }
    }

    
}
