/*
 * Flashes the scene's ambient light with a tint that fades back to a default colour, and passes
 * camera shakes on to Tween. The static entry points first create one hidden GameObject carrying a
 * CameraTween, then start a coroutine on it by name. That name is kept in routine so stop can
 * cancel the coroutine. _defaultAmbientLight is read from RenderSettings when that object is first
 * created, and every effect fades back to it. Only the red effect checks isPlaying; the
 * white-tinted effects start regardless.
 */
using UnityEngine;
using System.Collections;

public class CameraTween : MonoBehaviour
{

    /// <summary>
    /// Created on first use by CreateInstance and shared by all static calls.
    /// </summary>
    private static CameraTween instance = null;
    /// <summary>
    /// Name of the most recently started coroutine; stop cancels only this one.
    /// </summary>
    private static string routine = null;
    /// <summary>
    /// Set by the red effect and cleared when lightEffect ends or stop runs; while it is set,
    /// further red effects are ignored.
    /// </summary>
    private static bool isPlaying = false;
    public static Color _defaultAmbientLight;

    public static void PlayRedLightEffect()
    {
        if (isPlaying)
            return;

        isPlaying = true;

        CreateInstance();

        routine = "RedLightEffect";

        instance.StartCoroutine("RedLightEffect");

    }

    IEnumerator RedLightEffect()
    {

        return lightEffect(Color.red, 0.5f);

    }


    /// <summary>
    /// Sets the tint at once, then each frame blends from the tint toward the default by
    /// elapsed/duration; for example, 0.25 s into 0.5 s gives the halfway colour.
    /// </summary>
    IEnumerator lightEffect(Color tintColor, float duration)
    {
        // The time that's elapsed since we started.
        float timeElapsed = 0;

        RenderSettings.ambientLight = tintColor;

        // Loop until enough time has elapsed.
        while (timeElapsed < duration)
        {
            
            // Lerp to that progress between the two colours.
           RenderSettings.ambientLight = Color.Lerp(tintColor,_defaultAmbientLight, timeElapsed / duration);

                
            // Pass on execution to the next frame.
            yield return 1;

            // Increase the time that's passed.
            timeElapsed+=Time.deltaTime;
        }
        // Restores the default exactly, since the last blended frame stops short of it.
        RenderSettings.ambientLight = _defaultAmbientLight;
		// Cleared at the end of every effect, including the white-tinted ones that never set it.
		isPlaying = false;
    }

	IEnumerator YellowLightEffect()
	{
		
		return lightEffect (Color.white , 0.5f);
		
	}


	internal static void PlayYellowLightEffect ()
	{
		
		CreateInstance ();
		
		routine = "YellowLightEffect";
		
		instance.StartCoroutine ("YellowLightEffect");
		
	}
	
	
	
	private static void CreateInstance(){
		
		
		
		if (instance==null) {
			
			// The cube serves only as a GameObject; its renderer and collider are removed so it is
			// neither drawn nor collides.
			var go = GameObject.CreatePrimitive(PrimitiveType.Cube);
			Destroy(go.GetComponent<Renderer>());
			Destroy(go.GetComponent<Collider>());
			
			instance = go.AddComponent<CameraTween>();
			// Captured only once, so later changes to the scene's ambient light do not become the
			// default.
			_defaultAmbientLight = RenderSettings.ambientLight;
		}
		
	}

    internal static void Shake(float time,GameObject cam)
    {
        Tween.shakeOn2d(cam,0.2f,time);
        
    }

    internal static void PlayYellowLightEffectLong()
    {
        CreateInstance();

        routine = "YellowLightEffectLong";

        instance.StartCoroutine("YellowLightEffectLong");
    }

    private IEnumerator YellowLightEffectLong()
    {
        return lightEffect(Color.white, 1.5f);
    }

    internal static void stop()
    {
        // Needs a Play call first, because instance and routine stay null until then.
        instance.StopCoroutine(routine);
        RenderSettings.ambientLight = _defaultAmbientLight;
        isPlaying = false;
    }
}
