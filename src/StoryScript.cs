/*
 * Shows the page-three canvas with a crossfade between two nany objects of different UI types.
 * Start hides the canvas, and CanvasSwitch reactivates it and both nany objects. It then fades the
 * UI2DSprite on page two out while the UI Image on page three fades in. It also plays the canvas
 * Animation.
 */
using UnityEngine;

public class StoryScript : MonoBehaviour {

    public GameObject                   Canvas_Page3;
    public GameObject                   nany_Page2;
    public GameObject                   nany_Page3;

    void Start()
    {
        // Keeps page three hidden until CanvasSwitch is called.
        Canvas_Page3.SetActive( false );
    }

    public void CanvasSwitch()
    {
        Canvas_Page3.SetActive( true );
        nany_Page2.SetActive( true );
        nany_Page3.SetActive( true );

        // Page two's sprite fades out in 0.5 s, half the time of the page-three fade-in.
        LeanTween.value( nany_Page2.gameObject, CallLeanTweenPage2, 1f, 0f, 0.5f ).setOnUpdate( ( float pos ) =>
        {
            nany_Page2.GetComponent<UI2DSprite>().color = new Color( 1f, 1f, 1f, pos );
        } ).setUseEstimatedTime(true);

        // Fade-in from 0 to 1 over 1 s, so for the first 0.5 s both nany images are partly
        // visible.
        LeanTween.value( nany_Page3.gameObject, CallLeanTweenPage3, 0f, 1f, 1f ).setOnUpdate( ( float pos ) =>
        {
            nany_Page3.GetComponent<UnityEngine.UI.Image>().color   = new Color( 1f, 1f, 1f, pos );
        } ).setUseEstimatedTime( true ).setOnComplete(()=>
        {
            // Deactivated only when the 1 s fade-in ends, by which time its own 0.5 s fade-out is
            // long finished.
            nany_Page2.SetActive( false );
        });

       // A zero-second LeanTween call starts the canvas Animation through LeanTween instead of
       // calling PlayAnimation directly.
       LeanTween.delayedCall( this.gameObject, 0f, () =>
       {
           PlayAnimation();
       });

    }

    void CallLeanTweenPage2( float pos )
    {
        nany_Page2.GetComponent<UI2DSprite>().color  = new Color( 1f, 1f, 1f, pos );
    }

    void CallLeanTweenPage3( float pos )
    {
        nany_Page3.GetComponent<UnityEngine.UI.Image>().color = new Color( 1f, 1f, 1f, pos );
    }

    void PlayAnimation()
    {
        Canvas_Page3.GetComponent<Animation>().Play();
    }
}
