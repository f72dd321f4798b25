/*
 * When an object tagged Player enters this trigger, sets the linked camera object's local scale to
 * 0.35 by 0.35 by 1, with x negated when isCameraRight is set.
 */
using UnityEngine;

public class CameraLeftRight : MonoBehaviour
{
    [SerializeField]
    private GameObject securityCamera;

    [SerializeField]
    private bool isCameraRight;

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
            Vector3 pos;
            pos = new Vector3(0.35f, 0.35f, 1);
            if(isCameraRight)
            {
                // A negative x scale mirrors the object horizontally, so the camera faces the
                // other way.
                pos.x = -0.35f;
                securityCamera.transform.localScale = pos;

            }
            if(!isCameraRight)
            {
                pos.x = 0.35f;
                securityCamera.transform.localScale = pos;
            }
        }
    }
}
