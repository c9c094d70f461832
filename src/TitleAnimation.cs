/*
 * Blinks one of four title objects, chosen at random, in a repeating cycle of about one second. A
 * timer and the rand state drive it from Update.
 */
using UnityEngine;

public class TitleAnimation : MonoBehaviour {

    public GameObject[] Title;

    float blinkingTime;
    float floatper;
    float percent;

    /// <summary>
    /// -1 means waiting to show a title, 0 to 3 is the title currently shown, and -2 means it has
    /// been hidden and the cycle is waiting to reset.
    /// </summary>
    int rand = -1;

    // Unity methods
    void Start()
    {
        Title[0].transform.gameObject.SetActive(false);
        Title[1].transform.gameObject.SetActive(false);
        Title[2].transform.gameObject.SetActive(false);
        Title[3].transform.gameObject.SetActive(false);
    }

    
    void Update()
    {
        if (blinkingTime < 1f)
        {
            blinkingTime += Time.deltaTime;
            percent = blinkingTime / 1f;
            floatper = Mathf.Lerp(0, 1, percent);
        }

        // Past half the cycle one title turns on, and past 0.95 it turns off. Past 0.98 the timer
        // resets and all four are hidden. Because of the else-ifs, each step happens on a
        // different frame.
        if (floatper > 0.5f && rand == -1)
        {
            rand = UnityEngine.Random.Range(0, 4);
            Title[rand].transform.gameObject.SetActive(true);
        }
        else if (floatper > 0.95f && rand > -1)
        {
            Title[rand].transform.gameObject.SetActive(false);
            rand = -2;
        }
        else if (floatper > 0.98f && rand == -2)
        {
            blinkingTime = 0f;
            percent = 0;
            floatper = 0;
            rand = -1;

            Title[0].transform.gameObject.SetActive(false);
            Title[1].transform.gameObject.SetActive(false);
            Title[2].transform.gameObject.SetActive(false);
            Title[3].transform.gameObject.SetActive(false);
        }
    }

}
