/*
 * Lets the player leave through a door: while PlayerPosition.isPlaying is true and a Player-tagged
 * collider stays in this trigger, pressing Up or W plays this object's AudioSource and moves
 * player to nextDoor.
 */
using UnityEngine;

public class TutorialDoor : MonoBehaviour
{
    [SerializeField]
    private GameObject player;

    [SerializeField]
    private GameObject nextDoor;

    private AudioSource audioSource;

    private Vector3 nextDoorPos;

    // Start is called before the first frame update
    void Start()
    {
        // The destination is read once here, so moving nextDoor later does not change where the
        // player lands.
        nextDoorPos = nextDoor.transform.position;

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
                        player.transform.position = nextDoorPos;
                    }
                
            }
        }
    }

}
