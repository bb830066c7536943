using UnityEngine;

/// <summary>
/// Plays the sounds of the WalkSound asset
/// </summary>
public class WalkSoundPlayer : MonoBehaviour
{
    public WalkSoundAction activeAction = WalkSoundAction.Stop;
    /// <summary>
    /// An unknown set name makes every lookup in the manager throw.
    /// </summary>
    public string walkSoundSet = "Human";   //!!! This needs to correspond to a string in the soundSets Dictionary of walkSoundManager    

    public int walkSoundType = 0;
    public bool isActive = true;
    public float volume = 0.3f;
    public bool updateVolume = false;

    public MainGameScript MGS;

    public enum WalkSoundAction
    {
        Stop,
        Walk,
        Run
    }

    public void Awake()
    {
        MGS = GameObject.Find("Main").GetComponent<MainGameScript>();
        // Adds a new AudioSource on every Awake; the other calls on this object use the first
        // AudioSource found.
        this.gameObject.AddComponent<AudioSource>();
        GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().volume = volume;
    }
    
    public void Update()
    {
        // Volume is copied every frame only while updateVolume is set, and then skips the game and
        // sound scaling applied in SetToAction.
        if (updateVolume)
        {
            GetComponent<AudioSource>().volume = volume;
        }
    }

    public void Pause()
    {
        
        GetComponent<AudioSource>().Pause();
    }

    //Only unpause if sound is in action walk or action run set to resume, otherwise it will start playing sounds in cutscenes when muted
    public void Resume()
    {
        if (activeAction != WalkSoundAction.Stop)
        {
            GetComponent<AudioSource>().UnPause();            
        }
    }

    public void SetToAction(WalkSoundAction action)
    {
        // Repeating the current action does nothing, so a running loop is not restarted.
        if (isActive && action != activeAction)
        {
            activeAction = action;

            // Stop only halts the loop; Stop() also plays the last step sound.
            switch (action)
            {
                case WalkSoundAction.Stop:
                    GetComponent<AudioSource>().Stop();
                    return;
                case WalkSoundAction.Walk:
                    GetComponent<AudioSource>().clip = Data.walkSoundManager.GetWalkSound(walkSoundSet, (int)MGS.walkSoundType);                    
                    break;
                case WalkSoundAction.Run:
                    GetComponent<AudioSource>().clip = Data.walkSoundManager.GetRunSound(walkSoundSet, (int)MGS.walkSoundType);
                    break;
            }
            // soundStrength is divided by 15, e.g. volume 0.3, scene volume 1 and strength 15 give
            // 0.3.
            GetComponent<AudioSource>().volume = volume * MGS.walkSoundVolume * Data.soundStrength / 15.0f;
            GetComponent<AudioSource>().loop = true;
            GetComponent<AudioSource>().Play();
        }
    }

    public void Stop()
    {
        
        if (activeAction != WalkSoundAction.Stop)
        {
            GetComponent<AudioSource>().Stop();
            // Looping must be off before the one-shot so that only the single last step sound is
            // heard.
            GetComponent<AudioSource>().loop = false;           //turn loop off for last step sound

            GetComponent<AudioSource>().volume = volume * MGS.walkSoundVolume * Data.soundStrength / 15.0f;
            GetComponent<AudioSource>().PlayOneShot(Data.walkSoundManager.GetStopSound(walkSoundSet, (int)MGS.walkSoundType), 1);          
        }
        else
        {
            GetComponent<AudioSource>().Stop();
        }

        // Set last so Resume does not unpause after a stop.
        activeAction = WalkSoundAction.Stop;
    }

}
