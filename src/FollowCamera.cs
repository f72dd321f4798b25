using UnityEngine;

public class FollowCamera : MonoBehaviour
{
    [SerializeField]
    private GameObject mainCamera;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            // The camera jumps to this trigger's x plus 2, at a fixed height of 4 and a depth of
            // -20, rather than tracking the player each frame.
            mainCamera.transform.position = new Vector3(this.transform.position.x + 2, 4, -20);
        }
    }
}
