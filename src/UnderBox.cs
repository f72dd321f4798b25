using UnityEngine;

public class UnderBox : MonoBehaviour
{
    [SerializeField]
    public GameObject Box;

    private GameObject emptyObject;

    public static bool isOnPlayer = false;
    
    private bool isOnConveyor = false;

    // How many conveyors the box touches, so moving from one onto the next keeps the push.
    private int conveyorCount = 0;

    //박스에 붙일 리지드바디
    private Rigidbody boxRigidbody;

    // Start is called before the first frame update
    void Start()
    {
        boxRigidbody = Box.GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    private void FixedUpdate() {

        if(isOnConveyor)
        {
            boxRigidbody.AddForce(Conveyor.conveyorForce);
            // Horizontal velocity is zeroed after the force is added, so the box only moves by the
            // force given on each step and never builds up speed.
            boxRigidbody.velocity = new Vector3(0, boxRigidbody.velocity.y, 0);
        }

        
    }
    
    void OnTriggerEnter(Collider collider)
    { 
        // Only one parent is taken at a time, so a second overlapping platform or player is
        // ignored until the box leaves.
        if(Box.transform.parent == null)
        {
            if(collider.gameObject.tag == "MovingObject" || collider.gameObject.tag == "PosPlayer")
            {
                // The box hangs under a fresh empty child, which keeps the carrier's scale from
                // being applied to the box.
                emptyObject = new GameObject();
                emptyObject.transform.parent = collider.gameObject.transform;
                Box.transform.parent = emptyObject.transform;

                if(collider.gameObject.tag == "PosPlayer")
                {
                    // Static, so all boxes share this flag, and UnderPlayer reads it to block
                    // jumping while a box rests on the player.
                    isOnPlayer = true;
                }
            }
        }

        
        if(collider.gameObject.tag =="Conveyor")
        {
            conveyorCount++;
            isOnConveyor = true;
        }
    }

    void OnTriggerExit(Collider collider)
    {
        // Only the carrier the box hangs under clears the parent when it leaves.
        if(Box.transform.parent != null)
        {
            if((collider.gameObject.tag == "MovingObject" || collider.gameObject.tag == "PosPlayer") && emptyObject.transform.parent == collider.gameObject.transform)
            {
                Box.transform.parent = null;
                // Destroying the helper after unparenting keeps the box from being destroyed along
                // with it.
                Destroy(emptyObject);

                if(collider.gameObject.tag == "PosPlayer")
                {
                    isOnPlayer = false;
                }
            }
        }

        
        if(collider.gameObject.tag == "Conveyor")
        {
            conveyorCount--;
            isOnConveyor = conveyorCount > 0;
        }
    }
}
