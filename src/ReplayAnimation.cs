/*
 * Each physics step, copies one of ReplayMove's three movement flags into this shadow's Animator.
 * whatShadowisThis, from 0 to 2, selects the flag and the parameter; any other value updates
 * nothing.
 */
using UnityEngine;

public class ReplayAnimation:MonoBehaviour
{
    [SerializeField] int whatShadowisThis;
    
    Animator shadowAnimator;

    // Start is called before the first frame update
    void Start()
    {
        shadowAnimator=this.gameObject.GetComponent<Animator>();
        
    }

    // Update is called once per frame
    void Update()
    {
        
        

    }

    private void FixedUpdate() {

        if(whatShadowisThis==0)
        {
            shadowAnimator.SetBool("isMovingShadow0",ReplayMove.isMovingShadow0);
        }
        if(whatShadowisThis==1)
        {
            shadowAnimator.SetBool("isMovingShadow1",ReplayMove.isMovingShadow1);
        }
        if(whatShadowisThis==2)
        {
            shadowAnimator.SetBool("isMovingShadow2",ReplayMove.isMovingShadow2);
        }

        
    }
}
