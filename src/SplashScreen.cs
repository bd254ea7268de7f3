/*
 * At startup, shows PublisherSplash on this object's GUITexture with a 0.5 second fade, then loads
 * the Opening scene once 2.5 seconds have passed.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour
{
    //Splash Screen
    float SplashTimer = 0;

    public Texture PublisherSplash;
    public Texture DeveloperSplash;
    bool Faded = false;

    void Start ()
    {
        gameObject.GetComponent<GUITexture>().texture = PublisherSplash;
        iTween.FadeFrom(gameObject, 0, 0.5f);

    }
	
	void Update ()
	{
        SplashTimer += Time.deltaTime;
	    
      
            if (SplashTimer > 2.5f)
            {
                Application.LoadLevel("Opening");
            }
  
              
        
	   
	}
}
