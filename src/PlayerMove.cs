/*
 * Moves the player body and ends runs. Start marks a run as playing and places the player at
 * ButtonSystem.start1, which ButtonSystem.Awake has already filled. During a run, each physics
 * step sets horizontal speed from the arrow or A/D keys, turns the appearance to face that way,
 * adds extra downward force and lets R end the attempt. Between runs the body is held still.
 * Pressing Up or W inside a Goal trigger marks the goal and stops the run.
 */
using UnityEngine;

public class PlayerMove:MonoBehaviour
{
    /// <summary>
    /// Static so other scripts can reach the body; Start sets it again in each scene.
    /// </summary>
    public static Rigidbody myRigidbody;
    float speed = 5.0f;
    Vector3 fallSpeed = new Vector3(0, -40, 0);

    public static bool isGoal;
    public static bool isMovingPlayer;
    
    [SerializeField] private GameObject player;
    [SerializeField] private GameObject playerAppearance;

    // Start is called before the first frame update
    void Start()
    {
        myRigidbody=this.gameObject.GetComponent<Rigidbody>();

        PlayerPosition.isPlaying=true;

        
        player.transform.position=ButtonSystem.start1.position;


        isGoal=false;



    }


    private void FixedUpdate() 
    {
        if(PlayerPosition.isPlaying)
        {
            if(Input.GetKey(KeyCode.RightArrow) | Input.GetKey(KeyCode.LeftArrow)
                | Input.GetKey(KeyCode.D) | Input.GetKey(KeyCode.A))
            {

                if((Input.GetKey(KeyCode.RightArrow))|(Input.GetKey(KeyCode.D)))
                {
                    myRigidbody.velocity=new Vector3(speed,myRigidbody.velocity.y,0);
                    playerAppearance.transform.rotation=Quaternion.Euler(0f,180f,0f);

                }
                // This check comes after the right keys, so holding both directions leaves
                // leftward speed.
                if((Input.GetKey(KeyCode.LeftArrow))|(Input.GetKey(KeyCode.A)))
                {
                    myRigidbody.velocity=new Vector3(-speed,myRigidbody.velocity.y,0);
                    playerAppearance.transform.rotation=Quaternion.Euler(0f,0f,0f);

                }
                isMovingPlayer=true;

            }
            else
            {
                myRigidbody.velocity=new Vector3(0,myRigidbody.velocity.y,0);
                isMovingPlayer=false;
            }



            if(Input.GetKeyDown(KeyCode.R))
            {
                 // Pushing the counter to the limit makes ButtonSystem show retry rather than
                 // replay once isPlaying is false.
                 PlayerPosition.roopCounter=ButtonSystem.roopNumberHighest;
                PlayerPosition.isPlaying=false;
                PlayerPosition.timeCounter=0;
            }

        // Applied on every playing step, as BoxMove does for the box, to pull the player down.
        myRigidbody.AddForce(fallSpeed);




        }
    else
    {
        myRigidbody.velocity=Vector3.zero;
    }

    
   }



   private void OnTriggerStay(Collider other) {
    if(PlayerPosition.isPlaying==true)
    {
        if(other.gameObject.tag=="Goal")
    {
            if((Input.GetKeyDown(KeyCode.UpArrow))|(Input.GetKeyDown(KeyCode.W)))
            {
                // ButtonSystem reads isGoal between runs to decide whether to show the goal
                // panels.
                isGoal=true;
                PlayerPosition.isPlaying=false;
                isMovingPlayer=false;
                // Clearing the highest unlocked stage unlocks the next one when one exists; an
                // earlier stage unlocks nothing, so stageNumberHighest never passes the total.
                if((StageCounter.stageNumberNow==StageCounter.stageNumberHighest)&&(StageCounter.stageNumberNow<StageCounter.stageNumberAll))
                {
                    StageCounter.stageNumberHighest++;
                }



                
            }
    }
    }
   }

}
