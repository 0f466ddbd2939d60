/*
 * Plays character animation by name: AnimationsHelper forwards SetBool and SetTrigger to a child
 * Animator if one exists, and otherwise finds the CharacterAction with that name, plays its clip
 * on the legacy Animation and broadcasts its events. currentAction records what is playing and is
 * read during play and in Update, so it must be non-null in legacy mode.
 */
using UnityEngine;

[System.Serializable]
public class CharacterAction
{
    public string name;
    public string animationName;
    public float speed = 1;
    public bool interrupt;
    public bool mustEnd;
    public float blendTime;
    public AnimationEvent[] events;

    [System.Serializable]
    public class AnimationEvent
    {
        public GameObject go;
        public string functionName;
        public float delay;
    }

    /// <summary>
    /// Every event must have a target object; PlayAnimation, which runs first, fills empty ones
    /// with the animation's object.
    /// </summary>
    public void Act()
    {
        foreach (var e in events)
        {
            e.go.BroadcastMessage(e.functionName);
        }
    }
}

public class AnimationsHelper : MonoBehaviour
{
    public Animator animator;
    public new Animation animation;
    public GameObject target;
    public CharacterAction[] actions;

    public CharacterAction currentAction;

    void Awake()
    {
        animator = GetComponentInChildren<Animator>();
        animation = GetComponentInChildren<Animation>();

        // When both components exist the Animator wins and the legacy actions are never used.
        if (animator != null)
        {
            target = animator.gameObject;
        }
        else if (animation != null)
        {
            target = animation.gameObject;
        }
    }

    void Update()
    {
        // Once the current clip stops, currentAction falls back to the action whose animationName
        // matches the default clip.
        if (animator == null && !animation.IsPlaying(currentAction.animationName))
        {
            foreach (var action in actions)
            {
                if (action.animationName == animation.clip.name)
                {
                    currentAction = action;
                    break;
                }
            }
        }
    }

    public void SetBool(string _name, bool value)
    {
        if (animator != null)
        {
            animator.SetBool(_name, value);
        }
        else
        {
            // In legacy mode the bool value is ignored; the parameter name alone picks the action.
            ApplyAction(_name);
        }
    }

    public void SetTrigger(string _name)
    {
        if (animator != null)
        {
            animator.SetTrigger(_name);
        }
        else
        {
            ApplyAction(_name);
        }
    }
    void ApplyAction(string _name)
    {
        for (int i = 0; i < actions.Length; i++)
        {
            if (actions[i].name == _name)
            {
                bool played = PlayAnimation(actions[i]);
                // Events fire even when the clip was only queued, but currentAction changes only
                // when it started at once.
                actions[i].Act();
                if (played)
                {
                    currentAction = actions[i];
                }
                break;
            }
        }
    }

    private bool PlayAnimation(CharacterAction action)
    {
        foreach (var e in action.events)
        {
            if (e.go == null)
            {
                // Filled in place, so the target persists on the shared action.
                e.go = animation.gameObject;
            }
        }

        // Plays at once only if the action may interrupt and the current one need not finish;
        // otherwise it is queued without applying speed and reports false.
        if (action.interrupt && !currentAction.mustEnd)
        {
            animation[action.animationName].speed = action.speed;
            animation.CrossFade(action.animationName, action.blendTime);
        }
        else
        {
            animation.CrossFadeQueued(action.animationName, action.blendTime);
            return false;
        }

        return true;
    }
}
