/*
 * Plays back earlier loops as up to three shadows. During a run, each physics step puts shadow0 at
 * the previous loop's recorded position for the current frame, shadow1 at the position from two
 * loops back and shadow2 at three back, read from PlayerPosition's grid. Comparing x with the
 * previous step sets each shadow's facing and the static flags that ReplayAnimation reads. Between
 * runs, a shadow stays visible for each finished loop and all movement flags are cleared.
 */
using UnityEngine;

public class ReplayMove:MonoBehaviour
{
    
    
    public GameObject shadow0;
    public GameObject shadow1;
    public GameObject shadow2;
    
    

    public GameObject shadow0appearance;
    public GameObject shadow1appearance;
    public GameObject shadow2appearance;

    /// <summary>
    /// Each shadow's position from the previous step, used as the reference for the movement test.
    /// </summary>
    private Vector3 shadow0PositionNow;
    private Vector3 shadow1PositionNow;
    private Vector3 shadow2PositionNow;

    public static bool isMovingShadow0;
    public static bool isMovingShadow1;
    public static bool isMovingShadow2;




    // Start is called before the first frame update
    void Start()
    {
        // All shadows start hidden, because loop 0 has nothing to replay.
        shadow0.SetActive(false);
        shadow1.SetActive(false);
        shadow2.SetActive(false);



    }

    void FixedUpdate()
    {
        if(PlayerPosition.isPlaying)
        {
            // Keeps the column index inside the grid, which has highestTime columns.
            if(PlayerPosition.timeCounter<PlayerPosition.highestTime)
            {
                // With roopCounter 2, shadow0 replays loop 1 and shadow1 replays loop 0; shadow2
                // waits until the counter reaches 3.
                if(PlayerPosition.roopCounter-1>=0)
                {
                    shadow0.SetActive(true);
                    shadow0.transform.position=PlayerPosition.playerPosition[PlayerPosition.roopCounter-1,PlayerPosition.timeCounter];

                }
                if(PlayerPosition.roopCounter-2>=0)
                {
                    shadow1.SetActive(true);
                    shadow1.transform.position=PlayerPosition.playerPosition[PlayerPosition.roopCounter-2,PlayerPosition.timeCounter];

                }
                if(PlayerPosition.roopCounter-3>=0)
                {
                    shadow2.SetActive(true);
                    shadow2.transform.position=PlayerPosition.playerPosition[PlayerPosition.roopCounter-3,PlayerPosition.timeCounter];

                }


                // Any change in x counts as movement; a change in y alone, such as a fall, leaves
                // the flag false.
                if(shadow0PositionNow.x!=shadow0.transform.position.x)
                {
                   
                    
                    // Moving right faces 180 degrees and moving left faces 0, the same rule
                    // PlayerMove uses for the player.
                    if(shadow0PositionNow.x<shadow0.transform.position.x)
                    {
                        shadow0appearance.transform.rotation=Quaternion.Euler(0,180f,0);
                    }
                    if(shadow0PositionNow.x>shadow0.transform.position.x)
                    {
                         shadow0appearance.transform.rotation=Quaternion.Euler(0,0,0);
                    }

                    isMovingShadow0=true;

                }
                else
                {
                    isMovingShadow0=false;
                }

                if(shadow1PositionNow.x!=shadow1.transform.position.x)
                {
                   
                    
                    if(shadow1PositionNow.x<shadow1.transform.position.x)
                    {
                        shadow1appearance.transform.rotation=Quaternion.Euler(0,180f,0);
                    }
                    if(shadow1PositionNow.x>shadow1.transform.position.x)
                    {
                         shadow1appearance.transform.rotation=Quaternion.Euler(0,0,0);
                    }
                    
                    isMovingShadow1=true;


                }
                else
                {
                    isMovingShadow1=false;
                }

                if(shadow2PositionNow.x!=shadow2.transform.position.x)
                {
                   
                    
                    if(shadow2PositionNow.x<shadow2.transform.position.x)
                    {
                        shadow2appearance.transform.rotation=Quaternion.Euler(0,180f,0);
                    }
                    if(shadow2PositionNow.x>shadow2.transform.position.x)
                    {
                         shadow2appearance.transform.rotation=Quaternion.Euler(0,0,0);
                    }
                    
                    isMovingShadow2=true;

                }
                else
                {
                    isMovingShadow2=false;
                }


                // Stored after the checks so the next step compares against this step's positions.
                shadow0PositionNow=shadow0.transform.position;
                shadow1PositionNow=shadow1.transform.position;
                shadow2PositionNow=shadow2.transform.position;
            }

            
        
        }
        else{
            // Between runs, roopCounter 1 shows only shadow0, 2 shows two shadows and 3 shows all
            // three, each at its last position.
            if(PlayerPosition.roopCounter>=1)
            {
                shadow0.SetActive(true);
            }
            else{
                shadow0.SetActive(false);
            }
            if(PlayerPosition.roopCounter>=2)
            {
                shadow1.SetActive(true);
            }
            else{
                shadow1.SetActive(false);
            }
            if(PlayerPosition.roopCounter>=3)
            {
                shadow2.SetActive(true);
            }
            else{
                shadow2.SetActive(false);
            }
           
            // Clearing the flags sends every shadow's Animator to its not-moving state while the
            // run is paused.
            isMovingShadow0=false;
            isMovingShadow1=false;
            isMovingShadow2=false;

        }
        

        
        
        
        
    }
}
