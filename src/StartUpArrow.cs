/*
 * Shows hint arrows. The left/right hint appears at Start and hides on the first Left or Right
 * press. The up hint shows only while this object overlaps the Door object's collider.
 */
using UnityEngine;

public class StartUpArrow:MonoBehaviour
{
    [SerializeField] GameObject upAllow;
    [SerializeField] GameObject RLAllow;
    [SerializeField] GameObject Door;

    // Start is called before the first frame update
    void Start()
    {
        RLAllow.SetActive(true);
        upAllow.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if((Input.GetKeyDown(KeyCode.LeftArrow))||(Input.GetKeyDown(KeyCode.RightArrow)))
        {
            RLAllow.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other) {
        // Compares the exact object rather than a tag.
        if(other.gameObject==Door)
        {
            upAllow.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other) {
        if(other.gameObject==Door)
        {
            upAllow.SetActive(false);
        }
    }

}
