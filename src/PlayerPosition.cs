/*
 * Records the player's path and times each run. Start resets the counters, sizes the recording
 * grid to 4 loops by highestTime frames and registers the stage with StageCounter. Each playing
 * physics step stores the position at [roopCounter, timeCounter], moves a follower 0.2 units above
 * the player and advances the slider. The run ends when the frame count reaches highestTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPosition:MonoBehaviour
{
    

    [SerializeField] public int stageNumber;
    public static int timeCounter;
    public static int highestTime;
    [SerializeField] int highestTimeTemp;

    public static Vector3[,] playerPosition;

    public static Vector3 playerPositionNow;

    public static int roopCounter;

    public  static bool isPlaying;

    public Slider timeSlider;
     [SerializeField] private GameObject playerPositionObj;

     private void Awake() {
        
        highestTime=highestTimeTemp;


     }


    // Start is called before the first frame update
    void Start()
    {
        timeCounter=0;
        roopCounter=0;
        

        // ReplayMove reads the rows of earlier loops from this grid; loop rows run from 0 to 3.
        playerPosition=new Vector3[4,highestTime];
        StageCounter.stageNumberNow=stageNumber;
        
        if(StageCounter.stageNumberHighest<stageNumber)
        {
            StageCounter.stageNumberHighest=stageNumber;
        }

        timeSlider.maxValue=highestTime;

    }

    void FixedUpdate()
    {
        if(isPlaying)
        {
            playerPosition[roopCounter,timeCounter]=this.transform.position;
            
            playerPositionNow=this.transform.position;
            

            playerPositionObj.transform.position=new Vector3(playerPositionNow.x,playerPositionNow.y+0.2f,playerPositionNow.z);
            
            


            timeCounter++;

            timeSlider.value=timeCounter;

            // With highestTime 500, frames 0 to 499 are recorded, then the run stops and the index
            // returns to 0.
            if(timeCounter==highestTime)
            {
                isPlaying=false;
                
                timeCounter=0;
            }
        }
        
        
    }
}
