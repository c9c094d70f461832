/*
 * Plays the first story page transition as a chain of LeanTween animations on unscaled time.
 * CanvasSwitch first unwinds the sealed sprite and the page sprite by fill amount. It then reveals
 * the Page_2_1 panel and fades it out while shrinking and moving the nany object. Finally it swaps
 * in Page_2_panel and starts its Animation.
 */
using UnityEngine;

public class StoryPage_1 : MonoBehaviour {

    public UIPanel                  Page1;
    public GameObject               Page_2_1_panel;
    public GameObject               Page_2_1_nany;
    public GameObject               Page_2_panel;

    void Start () {
	
	}

    // Update is called once per frame
    void Update () {
	
	}


    public void CanvasSwitch()
    {
        // The sealed overlay empties in 1.46 s, slightly faster than the page beneath it at 1.5 s,
        // so it is gone just before the page finishes.
        LeanTween.value( this.gameObject, CallLeanTweenPageSealed, 1f, 0f, 1.46f ).setOnUpdate( ( float pos ) =>
        {
            Page1.transform.FindChild( "1/sealed" ).GetComponent<UI2DSprite>().fillAmount                 = pos;
        } ).setUseEstimatedTime( true );


        // Child sprites are looked up by path on every update, so the children named "1" and
        // "1/sealed" must exist under Page1.
        LeanTween.value(this.gameObject, CallLeanTweenPage, 1f, 0f,1.5f ).setOnUpdate( ( float pos ) =>
        {
            Page1.transform.FindChild( "1" ).GetComponent<UI2DSprite>().fillAmount                 = pos;
        } ).setUseEstimatedTime(true).setOnComplete(()=>
        {

           Page_2_1_panel.SetActive( true );
            // Starts 2 s after the panel appears and lasts 3.5 s, so the panel is fully faded
            // about 7 s after CanvasSwitch is called, and only then replaced by Page_2_panel.
            LeanTween.value( this.gameObject, CallLeanTweenPage_2, 1f, 0f, 3.5f ).setOnUpdate( ( float pos ) =>
            {
                Page_2_1_panel.GetComponent<UIPanel>().alpha                 = pos;
            } ).setUseEstimatedTime( true ).setOnComplete(() =>
            {
                Page_2_1_panel.SetActive( false );
                Page_2_panel.SetActive( true );
                Page_2_panel.GetComponent<Animation>().Play();
            } ).setDelay(2f);

            // Same delay and duration as the fade, with linear easing, so the nany object reaches
            // half scale and local position (299, -76) just as the panel vanishes.
            LeanTween.scale( Page_2_1_nany.gameObject, new Vector3( 0.5f, 0.5f, 1f), 3.5f ).setEase( LeanTweenType.linear ).setUseEstimatedTime( true ).setDelay( 2f );
            LeanTween.moveLocal( Page_2_1_nany.gameObject, new Vector3( 299f, -76f, 1f), 3.5f ).setEase( LeanTweenType.linear ).setUseEstimatedTime( true ).setDelay( 2f );
        } );
    }



    /// <summary>
    /// Sets the same value as the lambda in CanvasSwitch.
    /// </summary>
    void CallLeanTweenPage( float pos )
    {
        Page1.transform.FindChild( "1" ).GetComponent<UI2DSprite>().fillAmount                 = pos;
    }

    void CallLeanTweenPageSealed( float pos )
    {
        Page1.transform.FindChild( "1/sealed" ).GetComponent<UI2DSprite>().fillAmount                 = pos;
    }


    void CallLeanTweenPage_2( float pos )
    {
        Page_2_1_panel.GetComponent<UIPanel>().alpha                 = pos;
    }
}
