/*
 * Moves this object's RectTransform anchors between named states, either at once through
 * SwitchToHard or by linear blending over expandTime seconds through SwitchTo and Update. The
 * serialized array becomes a name lookup on first need, and Awake then snaps to defaultState.
 * SwitchTo records start and target anchors and sets the moving flags. Update counts the timer
 * down and blends the anchors; at the end it commits nextState as activeState, may deactivate the
 * object and calls the hook. Virtual hooks let subclasses act before and after a switch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExpandPanel : MonoBehaviour
{
    /// <summary>
    /// One named layout: its anchors, whether the Button is enabled in it, and whether the object
    /// deactivates once it is reached.
    /// </summary>
    [System.Serializable]
    public class ExpandState
    {
        public string name;
        public Vector2 Min, Max;
        public bool buttonOn;
        public bool offAfter;
    }

    public float expandTime = 2;
    public string activeState;
    public string nextState;
    public string defaultState;
    public ExpandState[] _expandStates;
    public Dictionary<string, ExpandState> expandStates;
    public bool explicitState;
    public bool state;
    public bool moving;
    float timer;
    Vector2 minTarget, maxTarget;
    Vector2 minExpandStart, maxExpandStart;
    RectTransform trans;
    public bool openOnStart;
    Button button;
    public float volume = 1;
    public AudioClip openSound;

    public bool init;

    public void CheckPanelStates()
    {
        if (_expandStates == null)
        {
            return;
        }
        expandStates = new Dictionary<string, ExpandState>();

        foreach(ExpandState k in _expandStates)
        {
            // Dictionary.Add throws on a repeated or null name, so every state needs its own name.
            expandStates.Add(k.name, k);
        }
        init = true;
    
    }

    void Awake ()
    {
        if (!init) CheckPanelStates();
        button = GetComponent<Button>();
        trans = GetComponent<RectTransform>();
        SwitchToHard(defaultState);
    }


    /// <summary>
    /// Jumps straight to the anchors without animating, ending any switch still animating.
    /// activeState and nextState end up equal, so a SwitchTo with the same name afterwards does
    /// nothing.
    /// </summary>
    public void SwitchToHard(string name)
    {
        if (!init) CheckPanelStates();
        name = name.Trim();
        nextState = name;
        if (button)
        {
            button.enabled = expandStates[name].buttonOn;
        }
        activeState = nextState;
        moving = false;
        if (!trans)
        {
            trans = GetComponent<RectTransform>();
        }
        trans.anchorMin = expandStates[name].Min;
        trans.anchorMax = expandStates[name].Max;
        SpecialWhenTurnedTo(name);
        if (expandStates[activeState].offAfter)
        {
            gameObject.SetActive(false);
        }
        else gameObject.SetActive(true);
    }

    public void Switch()
    {
        // Tests nextState rather than activeState, so calling it again mid-animation turns the
        // panel back.
        if (nextState == "large")
        {
            SwitchTo("small");
        }
        else
        {
            SwitchTo("large");
        }
    }

    public void SwitchTo(string name)
    {
        // Activated first so that Update runs and can finish the animation, even when the target
        // state later turns the object off.
        gameObject.SetActive(true);
        // Returns only when already settled on this state; if an animation is heading elsewhere,
        // asking for activeState animates back to it.
        if (name == activeState && activeState == nextState)
        {
            return;
        }
        nextState = name;
        if (button)
        {
            button.enabled = expandStates[name].buttonOn;
        }
        explicitState = true;
        minTarget = expandStates[name].Min;
        maxTarget = expandStates[name].Max;
        // Starts from the current anchors, so a switch during an animation continues from where
        // the panel is now.
        minExpandStart = trans.anchorMin;
        maxExpandStart = trans.anchorMax;
        moving = true;

        timer = expandTime;

        SpecialBeforeTurnedTo(name);
    }

    public virtual void SpecialWhenTurnedOff()
    {

    }

    public virtual void SpecialWhenTurnedOn()
    {
         
    }

    public virtual void SpecialWhenTurnedTo(string name){
    }

    public virtual void SpecialBeforeTurnedTo(string name)
    {
    }

	// Update is called once per frame
	void Update ()
    {
        if (moving && explicitState)
        {
            timer-=Time.deltaTime;
            if (timer < 0)
            {
                moving = false;
                // Clamping to zero makes the blend below land exactly on the target in this frame;
                // with expandTime 2, a timer of 0.5 gives (2 - 0.5) / 2 = 0.75.
                timer = 0;
                explicitState = false;
                activeState = nextState;
                if (expandStates[activeState].offAfter)
                {
                    gameObject.SetActive(false);
                }
                SpecialWhenTurnedTo(activeState);
            }
            // These still run after a deactivation above, so the anchors end on the target before
            // the object goes inactive.
            trans.anchorMin = Vector2.Lerp(minExpandStart, minTarget, ((expandTime - timer) / expandTime));
            trans.anchorMax = Vector2.Lerp(maxExpandStart, maxTarget, ((expandTime - timer) / expandTime));
        }
    }

    public void SetOffHard()
    {
        if (!trans)
        {
            trans = GetComponent<RectTransform>();
        }
        SwitchToHard(defaultState);
    }

    public void SetLargeHard()
    {
        if (!trans)
        {
            trans = GetComponent<RectTransform>();
        }
        SwitchToHard("large");
    }

}
