/*
 * Drives the study-progress display. Start scales the light bulb animation speed to the run length
 * and enables Bites entries 0 through roopNumberHighest. Each physics step shows the bulb on every
 * loop but the last, blinking once ButtonSystem sets isFinish. On the last loop a gray timer fills
 * as frames pass instead. The loop number is also passed to the studying animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class StudyingShadow:MonoBehaviour
{
    

    [SerializeField] GameObject StudyingBite;
    [SerializeField] GameObject LightBulb;
    [SerializeField] GameObject Timer;
    [SerializeField] GameObject GrayTimer;

    [SerializeField] GameObject[] Bites;


    Animator studyingAnimator;


    public static int whoStudy;
    Animator lightBulbAnimator;

    UnityEngine.UI.Image timerImage;
    float timerFillRatio;

     public static float lightBulbAnimationSpeed;

    public static bool isFinish;


    // Start is called before the first frame update
    void Start()
    { 
    // With highestTime 500 the speed is 0.1, so longer runs play the bulb animation more slowly.
    lightBulbAnimationSpeed=50f/PlayerPosition.highestTime;


        studyingAnimator=StudyingBite.GetComponent<Animator>();
        lightBulbAnimator=LightBulb.GetComponent<Animator>();
        timerImage=GrayTimer.GetComponent<Image>();

        lightBulbAnimator.SetFloat("LBAnimSpeed",lightBulbAnimationSpeed);

        timerImage.fillAmount=0;

        for(int i=0;i<=ButtonSystem.roopNumberHighest;i++)
        {
            Bites[i].SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate() {
        

        if(ButtonSystem.roopNumberHighest!=PlayerPosition.roopCounter)
        {
            StudyingBite.SetActive(true);
            LightBulb.SetActive(true);
            Timer.SetActive(false);
            if(isFinish)
            {
                lightBulbAnimator.SetBool("LightBulbAnim",false);
                lightBulbAnimator.SetBool("LightBulbBlinkingAnim",true);
            }
            else
            {
                lightBulbAnimator.SetBool("LightBulbAnim",true);
                lightBulbAnimator.SetBool("LightBulbBlinkingAnim",false);
            }
            
        }
        else
        {
            StudyingBite.SetActive(false);
            LightBulb.SetActive(false);
            Timer.SetActive(true);

            // Casting to float before dividing avoids integer division, which would give 0 until
            // the last frame; frame 250 of 500 fills half.
            timerImage.fillAmount=(float)PlayerPosition.timeCounter/PlayerPosition.highestTime;
        }

        studyingAnimator.SetInteger("whoStudy",PlayerPosition.roopCounter);
    }
}
