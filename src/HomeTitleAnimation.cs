/*
 * Reveals seven title objects one per cycle of about half a second, then hides them and blinks the
 * full set on and off twice before starting over. Update advances a timer each frame; rand marks
 * the phase within a cycle and Counter marks the step in the sequence. Show steps fire once the
 * timer passes 0.25 and resets fire past 0.48. Title must hold at least seven objects, since
 * indices 0 to 6 are used directly.
 */
using UnityEngine;

public class HomeTitleAnimation : MonoBehaviour
{

    public GameObject[] Title;

    /// <summary>
    /// Phase within a cycle: -1 waits for the show step, 0 to 3 after it, and -2 once the 0.45 mark
    /// passes and the reset is due.
    /// </summary>
    private int rand = -1;

    /// <summary>
    /// Sequence step: -1 before the first title, 0 to 6 for the title shown last, then 10 to 13
    /// while the full set blinks.
    /// </summary>
    private int Counter = -1;

    private float blinkingTime;
    /// <summary>
    /// Lerp from 0 to 0.5 by percent makes this equal blinkingTime up to 0.5; for example, 0.3
    /// seconds gives 0.3.
    /// </summary>
    private float floatper;
    private float percent;
    // Use this for initialization
    void Start()
    {
        // Hide every title so the reveal starts from nothing.
        Title[0].transform.gameObject.SetActive(false);
        Title[1].transform.gameObject.SetActive(false);
        Title[2].transform.gameObject.SetActive(false);
        Title[3].transform.gameObject.SetActive(false);
        Title[4].transform.gameObject.SetActive(false);
        Title[5].transform.gameObject.SetActive(false);
        Title[6].transform.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The timer stops at 0.5 until the reset below zeroes it.
        if (blinkingTime < 0.5f)
        {
            blinkingTime += Time.deltaTime;
            percent = blinkingTime / 0.5f;
            floatper = Mathf.Lerp(0f, 0.5f, percent);
        }
        if ( floatper > 0.25f && rand == -1)
        {
            rand = Random.Range(0, 4);
            // Counter steps from 0 to 6 over seven cycles, so each cycle shows one more title; at
            // 10 or 12 it is not incremented and the full set is shown instead.
            if (Counter < 6)  
                Counter++;

            if(Counter < 10)
                Title[Counter].transform.gameObject.SetActive(true);
            else if (Counter == 10)
            {
                // Moving 10 to 11 lets the following reset hide the set again.
                Counter = 11;
                Title[0].transform.gameObject.SetActive(true);
                Title[1].transform.gameObject.SetActive(true);
                Title[2].transform.gameObject.SetActive(true);
                Title[3].transform.gameObject.SetActive(true);
                Title[4].transform.gameObject.SetActive(true);
                Title[5].transform.gameObject.SetActive(true);
                Title[6].transform.gameObject.SetActive(true);
            }
            else if (Counter == 12)
            {
                Counter = 13;
                Title[0].transform.gameObject.SetActive(true);
                Title[1].transform.gameObject.SetActive(true);
                Title[2].transform.gameObject.SetActive(true);
                Title[3].transform.gameObject.SetActive(true);
                Title[4].transform.gameObject.SetActive(true);
                Title[5].transform.gameObject.SetActive(true);
                Title[6].transform.gameObject.SetActive(true);
            }

        }
        else if (floatper > 0.45f && rand > -1)
        {
            rand = -2;

        }
        else if (floatper > 0.48f&& rand == -2)
        {

            // Zeroing the timer and setting rand back to -1 starts the next cycle.
            blinkingTime = 0;
            percent = 0f;
            floatper = 0f;
            rand = -1;
            // After the seventh title, Counter jumps to 10 to begin blinking; 11 and 13 follow
            // each full show, and 13 returns to -1 to restart.
            if (Counter == 6)
            {
                Counter = 10;
                Title[0].transform.gameObject.SetActive(false);
                Title[1].transform.gameObject.SetActive(false);
                Title[2].transform.gameObject.SetActive(false);
                Title[3].transform.gameObject.SetActive(false);
                Title[4].transform.gameObject.SetActive(false);
                Title[5].transform.gameObject.SetActive(false);
                Title[6].transform.gameObject.SetActive(false);
            }
            else if(Counter == 11)
            {
                Counter = 12;
                Title[0].transform.gameObject.SetActive(false);
                Title[1].transform.gameObject.SetActive(false);
                Title[2].transform.gameObject.SetActive(false);
                Title[3].transform.gameObject.SetActive(false);
                Title[4].transform.gameObject.SetActive(false);
                Title[5].transform.gameObject.SetActive(false);
                Title[6].transform.gameObject.SetActive(false);
            }
            else if( Counter == 13)
            {
                Counter = -1;
                Title[0].transform.gameObject.SetActive(false);
                Title[1].transform.gameObject.SetActive(false);
                Title[2].transform.gameObject.SetActive(false);
                Title[3].transform.gameObject.SetActive(false);
                Title[4].transform.gameObject.SetActive(false);
                Title[5].transform.gameObject.SetActive(false);
                Title[6].transform.gameObject.SetActive(false);
            }

        }

    }
}
