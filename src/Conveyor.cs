using UnityEngine;

/// <summary>
/// Only publishes a per-scene conveyor strength through a static; the initial 250 applies until an
/// Awake overwrites it.
/// </summary>
public class Conveyor:MonoBehaviour
{
    [SerializeField] float conveyorForceTemp;
    public static Vector3 conveyorForce = new Vector3(250,0,0);

    private void Awake() {
        
        conveyorForce=new Vector3(conveyorForceTemp,0,0);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
