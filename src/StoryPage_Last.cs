using UnityEngine;

/// <summary>
/// Closes the story by switching to the last page and fading out the canvas images left over from
/// page three. CanvasSwitch hides the earlier pages and shows Page4 at once. After a 2 s delay, it
/// fades seven UI Images to transparent over 1 s and then deactivates Canvas_Page_3. Page4's
/// Animation is started on a separate 2.25 s timer, so it begins a quarter second into the fade.
/// CallLeanTweenPage repeats the per-frame colour work of the lambda.
/// </summary>
public class StoryPage_Last : MonoBehaviour {

    public GameObject               Page1;
    public GameObject               Page2_1;
    public GameObject               Page2;
    public GameObject               Page3;
    public GameObject               Page4;

    public GameObject               Canvas_Page_3;
    public GameObject               Canvas_Cloud;
    public GameObject               Canvas_bg;
    public GameObject               Canvas_Callout;
    public GameObject               Canvas_nany;
    public GameObject               Canvas_banda1;
    public GameObject               Canvas_banda2;
    public GameObject               Canvas_sky;

    public void CanvasSwitch()
    {

        // All four earlier page objects are turned off regardless of which one is showing, leaving
        // only Page4 active.
        Page1.SetActive( false );
        Page2_1.SetActive( false );
        Page2.SetActive( false );
        Page3.SetActive( false );
        Page4.SetActive( true );

        // The tween is owned by the Canvas_nany object, and it runs on unscaled time from 2 s to 3
        // s after the call.
        LeanTween.value( Canvas_nany.gameObject, CallLeanTweenPage, 1f, 0f, 1f ).setOnUpdate( ( float pos ) =>
        {
            // Each colour is rebuilt as white with the tweened alpha, so any tint set on these
            // Images is replaced by plain white while fading.
            Canvas_Cloud.GetComponent<UnityEngine.UI.Image>().color      = new Color( 1f, 1f, 1f, pos );
            Canvas_bg.GetComponent<UnityEngine.UI.Image>().color      = new Color( 1f, 1f, 1f, pos );
            Canvas_Callout.GetComponent<UnityEngine.UI.Image>().color = new Color( 1f, 1f, 1f, pos );
            Canvas_nany.GetComponent<UnityEngine.UI.Image>().color    = new Color( 1f, 1f, 1f, pos );
            Canvas_sky.GetComponent<UnityEngine.UI.Image>().color    = new Color( 1f, 1f, 1f, pos );
            Canvas_banda1.GetComponent<UnityEngine.UI.Image>().color  = new Color( 1f, 1f, 1f, pos );
            Canvas_banda2.GetComponent<UnityEngine.UI.Image>().color  = new Color( 1f, 1f, 1f, pos );
        } ).setUseEstimatedTime( true ).setOnComplete(()=>
        {
            // Runs only after alpha reaches 0, so the page-three canvas disappears without a
            // visible pop.
            Canvas_Page_3.SetActive( false );
        }).setDelay(2f);

        // 2.25 s is 0.25 s after the fade starts, so the Page4 animation overlaps the last three
        // quarters of the fade.
        LeanTween.delayedCall( this.gameObject, 2.25f, () =>
        {
            Page4.GetComponent<Animation>().Play();
        } );
    }


    /// <summary>
    /// Performs the same seven Image colour writes as the lambda in CanvasSwitch.
    /// </summary>
    void CallLeanTweenPage( float pos )
    {
        Canvas_Cloud.GetComponent<UnityEngine.UI.Image>().color      = new Color( 1f, 1f, 1f, pos );
        Canvas_bg.GetComponent<UnityEngine.UI.Image>().color      = new Color( 1f, 1f, 1f, pos );
        Canvas_Callout.GetComponent<UnityEngine.UI.Image>().color = new Color( 1f, 1f, 1f, pos );
        Canvas_nany.GetComponent<UnityEngine.UI.Image>().color    = new Color( 1f, 1f, 1f, pos );
        Canvas_sky.GetComponent<UnityEngine.UI.Image>().color    = new Color( 1f, 1f, 1f, pos );
        Canvas_banda1.GetComponent<UnityEngine.UI.Image>().color  = new Color( 1f, 1f, 1f, pos );
        Canvas_banda2.GetComponent<UnityEngine.UI.Image>().color  = new Color( 1f, 1f, 1f, pos );
    }
}
