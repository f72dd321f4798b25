/*
 * Makes a shadow trail the player by 100 physics steps. The buffer starts filled with the start
 * object's position. Each step it shifts one slot toward index 0, writes the player's position at
 * index 99 and places this object at the oldest entry, then sets facing and the movement flag from
 * the next slot's x.
 */
using UnityEngine;

public class StartShadowMove:MonoBehaviour
{
    Vector3[] playerPosition =new Vector3[100];
    [SerializeField] GameObject player;
    [SerializeField] GameObject shadowAnim;
    [SerializeField] GameObject start;

    Animator shadowAnimator;
    Transform playerTransform;

    int timeNow=0;

    // Start is called before the first frame update
    void Start()
    {
        shadowAnimator=shadowAnim.GetComponent<Animator>();
        playerTransform=player.GetComponent<Transform>();

        Transform startTransform=start.GetComponent<Transform>();

        for(int i=0;i<100;i++)
        {
            // Filling the buffer with the start position keeps the shadow standing at the start
            // until real positions reach slot 0.
            playerPosition[i]=startTransform.position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

     private void FixedUpdate() {

        // Keeps index 0 the oldest entry: a position written to slot 99 reaches slot 0 after 99
        // more steps.
        for(int i=0;i<99;++i)
        {
            playerPosition[i]=playerPosition[i+1];
        }

        

        playerPosition[99]=playerTransform.position;

        this.transform.position=playerPosition[0];

        float playerPositionXNow=playerPosition[0].x;
        float playerPositionXNext=playerPosition[1].x;
        if(playerPositionXNow!=playerPositionXNext)
        {
            // Slot 1 is where the shadow goes next, so moving right faces 180 degrees, as the stage
            // shadows do.
            if(playerPositionXNow>playerPositionXNext)
            {
                shadowAnim.transform.rotation=Quaternion.Euler(0,0,0);
            }
            else{
                shadowAnim.transform.rotation=Quaternion.Euler(0,180f,0);
            }

            shadowAnimator.SetBool("isMovingShadow0",true);
        }
        else{
            shadowAnimator.SetBool("isMovingShadow0",false);
        }

        
        
     }
}
