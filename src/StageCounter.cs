/*
 * Holds stage progress in statics that outlast scene loads. Start stores the stage total, keeps
 * the referenced object across loads and opens the title scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageCounter:MonoBehaviour
{
    [SerializeField]UnityEngine.Object stageCounter;
    public static int stageNumberNow;
    public static int stageNumberHighest;
    public static int worldNumberHighest;
    public static int stageNumberAll;

    [SerializeField] int stageNumberAllTemp;

    void Start()
    {
        stageNumberAll=stageNumberAllTemp;
        DontDestroyOnLoad(stageCounter);
        SceneManager.LoadScene("Title");
        
    }

    // Update is called once per frame
    void Update()
    {
        // Six stages per world, rounded up: highest 6 gives world 1, 7 gives world 2, and 0 gives
        // 0.
        worldNumberHighest=(stageNumberHighest+5)/6;
        
    }

   
}
