/*
 * Keeps a rigidbody box in step with the run state in PlayerPosition. Each physics step it moves
 * boxPositionObject 0.2 units above the box. While no run is playing, the box snaps back to the
 * spot recorded in Start with zero velocity; otherwise it is damped sideways and pulled down by
 * extra force.
 */
using UnityEngine;

public class BoxMove:MonoBehaviour
{
    private Rigidbody boxRigidbody;
    public Vector3 boxPosition ;
    public Vector3 boxPositionNow;
    Vector3 fallSpeed = new Vector3(0, -40, 0);
    GameObject emptyObject;
    [SerializeField] private GameObject boxPositionObject;

    // Start is called before the first frame update
    void Start()
    {
        boxRigidbody = this.gameObject.GetComponent<Rigidbody>();
        boxPosition = this.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
       
       
    }
    private void FixedUpdate() {

        float velocityNow = boxRigidbody.velocity.x;

        boxPositionNow=this.transform.position;
        boxPositionObject.transform.position=new Vector3(boxPositionNow.x,boxPositionNow.y+0.2f,boxPositionNow.z);

        if (!PlayerPosition.isPlaying)
        {
            this.transform.position=boxPosition;
            boxRigidbody.velocity=Vector3.zero;

        }
        else{
            // Keeping 70% of the x velocity each step makes a push decay, for example 10, then 7,
            // then 4.9; z is zeroed.
            boxRigidbody.velocity=new Vector3(velocityNow*0.7f,boxRigidbody.velocity.y,0);
            boxRigidbody.AddForce(fallSpeed);

        }
        
        
  
    }
}
