/*
 * Drives the in-stage button panels and the flow from one loop to the next. Awake copies inspector
 * values into statics that other scripts read, such as start1 in PlayerMove and roopNumberHighest
 * in StudyingShadow. Start shows only the game-start panel and freezes time outside the title.
 * Each physics step then picks which panel shows from PlayerPosition.isPlaying, PlayerMove.isGoal
 * and the loop counter. Replay begins the next loop from the next start point, and Retry reloads
 * the stage with the counter reset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ButtonSystem:MonoBehaviour
{
    [SerializeField] Transform start1Temp;
    [SerializeField] Transform start2Temp;
    [SerializeField] Transform start3Temp;
    [SerializeField] Transform start4Temp;
    [SerializeField] bool isTitle;


    /// <summary>
    /// Static so PlayerMove can place the player at start1 without a reference to this component;
    /// it is filled in Awake so it is ready before Start methods in the scene run.
    /// </summary>
    public static Transform start1;
    public static Transform start2;
    public static Transform start3;
    public static Transform start4;

    [SerializeField] private GameObject player;
    [SerializeField] private GameObject replay;
    [SerializeField] private GameObject retry;
    [SerializeField] private GameObject goal;
    [SerializeField] private GameObject goalNext;
    [SerializeField] private GameObject gameStart;
    Image replayImage;
    Image gameStartImage;

    public Sprite[] teachButtonSprite;
    public Sprite[] gameStartSprite;

    [SerializeField] int roopNumberHighestTemp;
    /// <summary>
    /// Filled from roopNumberHighestTemp in Awake; PlayerMove's R key sets roopCounter to it, and
    /// StudyingShadow compares against it.
    /// </summary>
    public static int roopNumberHighest;




    
    private void Awake() {

        start1=start1Temp;
        start2=start2Temp;
        start3=start3Temp;
        start4=start4Temp;

        roopNumberHighest=roopNumberHighestTemp;
        replayImage=replay.gameObject.GetComponent<Image>();
        gameStartImage=gameStart.gameObject.GetComponent<Image>();

    }



    // Start is called before the first frame update
    void Start()
    {
        retry.SetActive(false);
        replay.SetActive(false);
        goal.SetActive(false);
        goalNext.SetActive(false);
        
        gameStart.SetActive(true);
        if(!isTitle)
        {
            // The stage stays frozen until GameStart sets timeScale back to 1, since FixedUpdate
            // is not called while timeScale is 0.
            Time.timeScale=0;
        }
        

        if(roopNumberHighest==0)
        {
            gameStartImage.sprite=gameStartSprite[0];
        }
        else
        {
            gameStartImage.sprite=gameStartSprite[1];
        }



    }

    private void FixedUpdate() {
        // On the last loop, for example highest 3 and counter 2, sprite 3 is used; otherwise
        // counter 0 shows sprite 0, and so on.
        if(roopNumberHighest-1==PlayerPosition.roopCounter)
        {
            replayImage.sprite=teachButtonSprite[3];
        }
        else{
            replayImage.sprite=teachButtonSprite[PlayerPosition.roopCounter];
        }
        
        



        // Panels appear only between runs: the goal panels after success, retry once the counter
        // reaches the inspector limit, and replay otherwise.
        if(PlayerPosition.isPlaying==false)
        {
            if(PlayerMove.isGoal)
            {
                goal.SetActive(true);
                goalNext.SetActive(true);

                // The final stage has no following stage, so its next button stays hidden.
                if(StageCounter.stageNumberNow==StageCounter.stageNumberAll)
                {
                    goalNext.SetActive(false);
                }
            }
            else
            {
                if(PlayerPosition.roopCounter==roopNumberHighestTemp)
                {
                    retry.SetActive(true);

                }
                else
                {
                    replay.SetActive(true);
                    // Tells StudyingShadow to switch the bulb to its blinking state while the
                    // replay panel waits.
                    StudyingShadow.isFinish=true;
                }


            }

        }
        else
        {
            retry.SetActive(false);
            replay.SetActive(false);
            goal.SetActive(false);
            StudyingShadow.isFinish=false;
        }
        

    }
    public void GameStart()
    {
        Time.timeScale=1;
        gameStart.SetActive(false);
    }



    public void Replay()
    {
        player.transform.parent=null;
        // Resetting the frame index makes recording in PlayerPosition and playback in ReplayMove
        // restart at frame 0 for the new loop.
        PlayerPosition.timeCounter=0;
        PlayerPosition.isPlaying=true;
        // Incrementing first means counter 1 uses start2, 2 uses start3 and 3 uses start4; any
        // other value leaves the player where it is.
        PlayerPosition.roopCounter++;

        if(PlayerPosition.roopCounter==1)
        {
            player.transform.position=start2.position;
        }
        if(PlayerPosition.roopCounter==2)
        {
            player.transform.position=start3.position;
        }
        if(PlayerPosition.roopCounter==3)
        {
            player.transform.position=start4.position;
        }


    }

    public void Retry()
    {
        PlayerPosition.timeCounter=0;
        PlayerPosition.isPlaying=true;
        PlayerPosition.roopCounter=0;

        

        // Stage scenes are named by their number, so stage 3 reloads the scene "3".
        SceneManager.LoadScene(StageCounter.stageNumberNow.ToString());

    }

    public void GoaltoMenu()
    {
        PlayerPosition.isPlaying=false;
        SceneManager.LoadScene("Menu");
    }

    public void GoaltoNext()
    {
        

        SceneManager.LoadScene((StageCounter.stageNumberNow+1).ToString());
    }


}
