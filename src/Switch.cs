/*
 * Works as a pressure switch for objects tagged Player or MovingObject. Entering plays the sound,
 * staying shows the on object and hides switchOnOffObject, and leaving brings back the off state.
 */
using UnityEngine;

public class Switch:MonoBehaviour
{
    [SerializeField] GameObject switchOnOffObject;
    [SerializeField] GameObject OnSwitch;
    [SerializeField] GameObject OffSwitch;



    AudioSource audioSource;


    // Start is called before the first frame update
    void Start()
    {
        OnSwitch.SetActive(false);
        OffSwitch.SetActive(true);
        switchOnOffObject.SetActive(true);

        audioSource=this.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider collider) {
        if((collider.tag=="Player")||(collider.tag=="MovingObject"))
        {
            audioSource.Play();
        }

        
    }
    /// <summary>
    /// Runs on every overlapping physics step, so the on state holds while something stays on the
    /// switch.
    /// </summary>
    private void OnTriggerStay(Collider collider) {
        if((collider.tag=="Player")||(collider.tag=="MovingObject"))
        {
            OnSwitch.SetActive(true);
            OffSwitch.SetActive(false);
            switchOnOffObject.SetActive(false);

            Debug.Log("Stay");
        }

        
    }
    /// <summary>
    /// One tagged object leaving resets the switch even if another is still inside, until that
    /// object's next stay callback turns it on again.
    /// </summary>
    private void OnTriggerExit(Collider collider) {
        if((collider.tag=="Player")||(collider.tag=="MovingObject"))
        {
            OnSwitch.SetActive(false);
            OffSwitch.SetActive(true);
            switchOnOffObject.SetActive(true);
            Debug.Log("Exit");
        }

        
    }
}
