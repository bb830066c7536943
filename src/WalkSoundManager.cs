using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Container for all WalkSound assets for different International Action Types.
/// Is called by the different WalkSoundPlayer scripts that are attached to individual characters.
/// </summary>
public class WalkSoundManager : MonoBehaviour
{

    [System.Serializable]
    public class SoundSet
    {
        public string name;
        public AudioClip[] walkSounds;
        public AudioClip[] runSounds;
        public AudioClip[] stopSounds;
    }

    public  SoundSet[] _soundSets;

    [HideInInspector]
    public Dictionary<string, SoundSet> soundSets = new Dictionary<string, SoundSet>();
    

    public void Start()
    {
        // Registers itself globally so that WalkSoundPlayer instances can reach the sound sets.
        Data.walkSoundManager = this;

        //fill dictionary:
        if (_soundSets != null && _soundSets.Length > 0)
        {
            for (int i = 0; i < _soundSets.Length; i++)
            {
                // Duplicate or null set names throw, and sets after the failing one are not added.
                soundSets.Add(_soundSets[i].name, _soundSets[i]);
            }            
        }        
    }

    /// <summary>
    /// Throws if the set name is unknown or the type index is outside the clip array.
    /// </summary>
    public AudioClip GetWalkSound(string setName, int type)
    {

        return soundSets[setName].walkSounds[type];
    }

    public AudioClip GetRunSound(string setName, int type)
    {
        return soundSets[setName].runSounds[type];
    }

    public AudioClip GetStopSound(string setName, int type)
    {
        return soundSets[setName].stopSounds[type];
    }
}
