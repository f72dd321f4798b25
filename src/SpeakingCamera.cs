/*
 * Shows teachingObj and sets the Animator bool isPlayerThere on speakingCamera while a
 * Player-tagged collider stays in this trigger, then hides and clears both when it leaves.
 */
using UnityEngine;

public class SpeakingCamera : MonoBehaviour
{
    [SerializeField]
    private GameObject teachingObj;

    [SerializeField]
    private GameObject speakingCamera;

    private Animator anim;
    
    // Start is called before the first frame update
    void Start()
    {
        teachingObj.SetActive(false);
        // The trigger callbacks use this cached Animator, so they depend on Start having run
        // first.
        anim = speakingCamera.GetComponent<Animator>();
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay(Collider collider)
    {
        if(collider.tag == "Player")
        {
            teachingObj.SetActive(true);
            anim.SetBool("isPlayerThere", true);
        }
    }


    void OnTriggerExit(Collider collider)
    {
        if(collider.tag == "Player")
        {
            
            teachingObj.SetActive(false);
            anim.SetBool("isPlayerThere", false);
        }
    }
}
