/*
 * Sets up the stage select screen and loads scenes for its buttons. Start finds each stage button
 * using its number as the object name, hides all of them, then shows the first stageNumberHighest
 * again. Each public method loads one scene by name: stages by their number, and the tutorial as
 * "0".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageSelect:MonoBehaviour
{
    void Start()
    {
        
        GameObject[] stageNumber =new GameObject [StageCounter.stageNumberAll];
        Debug.Log("StageNumberAll is "+StageCounter.stageNumberAll.ToString());

        for(int i=0;i<StageCounter.stageNumberAll;i++)
        {
           // Find does not return inactive objects, so the buttons must be active when this runs;
           // a missing name leaves null in the slot.
           stageNumber[i]= GameObject.Find((i+1).ToString());

            stageNumber[i].SetActive(false);
        }
        // With stageNumberHighest 3, buttons 1 to 3 show and the rest stay hidden.
        for(int i=0;i<StageCounter.stageNumberHighest;i++)
        {
            stageNumber[i].SetActive(true);
        }


    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartStage1()
    {
        SceneManager.LoadScene("1");
    }

   public void StartStage2()
    {
        SceneManager.LoadScene("2");
    }

    public void StartStage3()
    {
        SceneManager.LoadScene("3");
    }

        public void StartStage4()
    {
        SceneManager.LoadScene("4");
    }
        public void StartStage5()
    {
        SceneManager.LoadScene("5");
    }
        public void StartStage6()
    {
        SceneManager.LoadScene("6");
    }
        public void StartStage7()
    {
        SceneManager.LoadScene("7");
    }

        public void StartStage8()
    {
        SceneManager.LoadScene("8");
    }
        public void StartStage9()
    {
        SceneManager.LoadScene("9");
    }
        public void StartStage10()
    {
        SceneManager.LoadScene("10");
    }
        public void StartStage11()
    {
        SceneManager.LoadScene("11");
    }
        public void StartStage12()
    {
        SceneManager.LoadScene("12");
    }
    public void StartTutorial()
    {
        SceneManager.LoadScene("0");
    }

    public void Title()
    {
        SceneManager.LoadScene("Title");
    }

    public void Menu()
    {
        SceneManager.LoadScene("Menu");
    }
}
