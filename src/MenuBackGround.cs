/*
 * In Start only, shows this background once the unlocked world count reaches thisBGNumber, and
 * otherwise shows the placeholder object instead.
 */
using UnityEngine;

public class MenuBackGround : MonoBehaviour
{

    [SerializeField] int thisBGNumber;
    [SerializeField] GameObject nullBackGround;

    private void Start() {
        

        gameObject.SetActive(StageCounter.worldNumberHighest>=thisBGNumber);
        nullBackGround.gameObject.SetActive(StageCounter.worldNumberHighest<thisBGNumber);
    }
    // Update is called once per frame
     void Update()
    {
    
    }

}
