using UnityEngine;

/// <summary>
/// Mirrors the static player movement flag into the animator each physics step.
/// </summary>
public class PlayerAnimation:MonoBehaviour
{
    Animator workerAnimator;

    // Start is called before the first frame update
    void Start()
    {
        workerAnimator=this.gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate() {
        workerAnimator.SetBool("isMovingWorker",PlayerMove.isMovingPlayer);
    }
}
