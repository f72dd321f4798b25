using UnityEngine;

public class UnderPlayer : MonoBehaviour
{
  
    private GameObject emptyObject;

    [SerializeField]
    private GameObject Player;

    //플레이어에 붙일 리지드바디
    private Rigidbody playerRigidbody;

    //효과음용 오디오 소스 변수
    private AudioSource audioSource;

    //컨베이어 위에 있는지 확인하는 블리언 변수
    private bool isOnConveyor = false;

    // How many conveyors the feet touch, so stepping from one onto the next keeps the push.
    private int conveyorCount = 0;

    //점프속도
    public static float jumpSpeed = 11f;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        playerRigidbody = Player.GetComponent<Rigidbody>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void FixedUpdate()
    {
        if(isOnConveyor)
        {
            // Unlike the box, the player's velocity is not cleared, so the conveyor push builds up
            // over time.
            playerRigidbody.AddForce(Conveyor.conveyorForce);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if(PlayerPosition.isPlaying)
        {
            if(other.gameObject.tag  == "Floor" || other.gameObject.tag  == "MovingObject" || other.gameObject.tag  =="Conveyor")
            {
                // Jumping is blocked while any box rides the player.
                if(Input.GetKey(KeyCode.Space) && UnderBox.isOnPlayer == false)
                {
                    // The vertical speed is overwritten rather than added to, so holding Space
                    // keeps resetting it to jumpSpeed while the feet still touch the ground; z is
                    // forced to 0.
                    PlayerMove.myRigidbody.velocity = new Vector3(PlayerMove.myRigidbody.velocity.x, jumpSpeed, 0);
                    audioSource.Play();
                }
            }
        }
    }




    void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.tag == "Conveyor")
        {
            conveyorCount++;
            isOnConveyor = true;
            Debug.Log(isOnConveyor); 
        }


        // The player is parented to the first moving object it touches; the empty in between keeps
        // the platform's scale off the player.
        if(Player.transform.parent == null)
        {
            if(collider.gameObject.tag == "MovingObject")
            {
                emptyObject = new GameObject();
                emptyObject.transform.parent = collider.gameObject.transform;
                Player.transform.parent = emptyObject.transform;
            }
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if(collider.gameObject.tag == "Conveyor")
        {
            conveyorCount--;
            isOnConveyor = conveyorCount > 0;
            Debug.Log(isOnConveyor); 
        }

        if(Player.transform.parent != null)
        {
            // Only leaving the object that carries the player lets it go.
            if(collider.gameObject.tag == "MovingObject" && emptyObject.transform.parent == collider.gameObject.transform)
            {
                Player.transform.parent = null;
                Destroy(emptyObject);
            }
        }
    }

   
}
