/*
 * When the player stands in this trigger during a run and presses Up or W, plays this object's
 * sound and moves the player to the partner elevator's position.
 */
using UnityEngine;

public class Elevator:MonoBehaviour
{
    [SerializeField] GameObject player;
    [SerializeField] GameObject otherElevator;

    AudioSource audioSource;

    Vector3 otherElevatorPos;


    // Start is called before the first frame update
    void Start()
    {
        // Read once here, so later moves of the partner do not change the destination.
        this.otherElevatorPos=otherElevator.transform.position;
        this.audioSource=this.GetComponent<AudioSource>();


    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay(Collider other)
    {
        if(((PlayerPosition.isPlaying==true)&&(other.gameObject.tag=="Player")))
        {
            if(((Input.GetKeyDown(KeyCode.UpArrow))||(Input.GetKeyDown(KeyCode.W))))
            {
                audioSource.Play();
                player.transform.position=otherElevatorPos;
            }
        }
    }
}
