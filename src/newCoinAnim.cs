/*
 * Flies a coin object toward a target and removes it shortly after. Update steps it toward the
 * target each frame until the positions match. A coroutine switches on the child trail and
 * schedules destruction.
 */
using UnityEngine;
using System.Collections;

public class newCoinAnim : MonoBehaviour
{
    Vector3 initialPosition;
    public GameObject target;
    Vector3 lastPosition;

    // Use this for initialization
    void Start()
    {
        initialPosition = this.transform.position;
        StartCoroutine("startTransform");
    }

    // Update is called once per frame
    void Update()
    {
        if ( this.transform.position != target.transform.position )
        {
            initialPosition = this.transform.position;
            // Moves at most 100 units per second without overshooting. A target 150 units away is
            // reached in about 1.5 s, before the object is destroyed.
            this.transform.position = Vector3.MoveTowards(initialPosition, target.transform.position, Time.deltaTime * 100);
        }

    }

    IEnumerator startTransform()
    {
        // A zero-second wait still defers the next step to a later frame.
        yield return new WaitForSeconds(.0f);
        this.transform.GetChild(0).GetComponent<TrailRenderer>().enabled = true;
        yield return new WaitForSeconds(1f);
        // Destruction is delayed a further 1 s, so the coin disappears about 2 s after Start.
        Destroy(this.gameObject, 1f);
        StopCoroutine("startTransform");
    }
}
