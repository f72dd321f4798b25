/*
 * Scrolls the menu camera up and down between world menu objects. Start looks up objects named
 * "0F", "1F" and so on by index. Each frame, Up and Down change the selected index within 0 to
 * worldNumberTotal-1, and the camera eases its y toward that object with SmoothDamp. The arrow
 * hints hide at either end.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuCamera : MonoBehaviour
{
    List<GameObject> worldMenu=new List<GameObject>();
    [SerializeField] int worldNumberTotal;
    [SerializeField] GameObject camera;
    [SerializeField] GameObject UpAllow;
    [SerializeField] GameObject DownAllow;

    int worldNumber=0;

    Transform cameraTransform;

    /// <summary>
    /// SmoothDamp's running velocity; it must persist between frames for the easing to stay smooth.
    /// </summary>
    Vector3 velocity=Vector3.zero;

    [SerializeField] float smoothTime;

    private void Awake() {
        
    }

    // Start is called before the first frame update
    void Start()
    {
        cameraTransform=camera.GetComponent<Transform>();
        for(int i=0;i<worldNumberTotal;i++)
        {
            // Find returns null when no object has that name, so each world needs an object named
            // by its index followed by F.
            worldMenu.Add(GameObject.Find(i.ToString()+"F"));
            Debug.Log(i.ToString()+"F");
        }

    }

    // Update is called once per frame
    void Update()
    {
        if(0<=worldNumber)
        {
            if(worldNumber<worldNumberTotal)
            {
                if(((Input.GetKeyDown(KeyCode.UpArrow))&&(worldNumber<worldNumberTotal-1)))
                {
                    worldNumber++;
                }

                if(((Input.GetKeyDown(KeyCode.DownArrow))&&(0<worldNumber)))
                {
                    worldNumber--;
                }

                Transform worldTransformNext=worldMenu[worldNumber].GetComponent<Transform>();
                Vector3 newCameraPos=Vector3.SmoothDamp(cameraTransform.position,worldTransformNext.position,ref velocity,smoothTime);
                // Only y follows the target; x and z keep their current values.
                camera.transform.position=new Vector3(camera.transform.position.x,newCameraPos.y,camera.transform.position.z);
            }
        }

        if(worldNumber==0)
        {
            DownAllow.SetActive(false);
        }
        else{
            DownAllow.SetActive(true);
        }
        // With worldNumberTotal of 3, index 2 hides the up arrow and index 0 hides the down arrow.
        if(worldNumber==worldNumberTotal-1)
        {
            UpAllow.SetActive(false);
        }
        else{
            UpAllow.SetActive(true);
        }
    }

}
