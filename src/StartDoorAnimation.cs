/*
 * When the player stands in this trigger and presses Up or W, hides the player and starts the
 * door's opening animation. Two seconds later, Invoke calls the Destroy method by name, which
 * loads the menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartDoorAnimation:MonoBehaviour
{
    [SerializeField] GameObject player;
    [SerializeField] GameObject visibleGoal;
    Animator doorAnimator;

    // Start is called before the first frame update
    void Start()
    {
        doorAnimator=visibleGoal.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay(Collider other) {
        if(other.gameObject.tag=="Player")
        {
            if((Input.GetKeyDown(KeyCode.UpArrow))|(Input.GetKeyDown(KeyCode.W)))
            {
                player.gameObject.SetActive(false);
                doorAnimator.SetTrigger("openingTrigger");

                this.Invoke("Destroy",2.0f);
            }
        }
    }
    void Destroy()
    {
        SceneManager.LoadScene("Menu");
    }
}
