/*
 * Sets an Animator bool and flips it back after a delay, or broadcasts a named message to a
 * GameObject after a delay. The delays run as coroutines on one shared host object that Instance()
 * creates the first time it is needed. Awake stores the host in the static field so later calls
 * reuse it. Each call starts its own coroutine, so overlapping calls on the same parameter each
 * perform their own revert.
 */
using UnityEngine;
using System.Collections;
using AnimationEvent = CharacterAction.AnimationEvent;

public class MecanimHelper : MonoBehaviour
{
    static MecanimHelper instance;

    public static MecanimHelper Instance()
    {
        if (instance == null) {
            MecanimHelper mecanimHelper = new GameObject("MecanimHelper", typeof(MecanimHelper)).GetComponent<MecanimHelper>();
            mecanimHelper.Awake();
            return mecanimHelper;
        }
        return instance;
    }

    private void Awake()
    {
        instance = this;
    }

    public static void SetFinitAnimation(Animator animator, string _name)
    {
        SetFinitAnimation(animator, _name, true);
    }

    public static void SetFinitAnimation(Animator animator, string _name, bool _value)
    {
        if (instance == null) {
            Instance();
        }
        animator.SetBool(_name, _value);
        AnimToSet anim = new AnimToSet();
        anim.animator = animator;
        anim.name = _name;
        // The stored value is the inverse, so the parameter flips back later: SetFinitAnimation(a,
        // "Jump") sets Jump true now and false 0.1 s later.
        anim.boolValue = !_value;
        instance.StartCoroutine(instance.ChangeAnimState(anim, 0.1f));
    }

    public static void SetFinitAnimation(Animator animator, string _name, bool _value, float delay)
    {
        animator.SetBool(_name, _value);
        AnimToSet anim = new AnimToSet();
        anim.animator = animator;
        anim.name = _name;
        anim.boolValue = !_value;
        Instance().StartCoroutine(Instance().ChangeAnimState(anim, delay));
    }

    public static void SetAnimationEvent(AnimationEvent animationEvent)
	{
		Instance().StartCoroutine(Instance().ApplyEvent(animationEvent));
	}

	IEnumerator ApplyEvent(AnimationEvent animationEvent)
	{
		yield return new WaitForSeconds(animationEvent.delay);
		// BroadcastMessage calls the named method on the object and all of its children.
		animationEvent.go.BroadcastMessage(animationEvent.functionName);
	}

    IEnumerator ChangeAnimState(AnimToSet animToSet, float time)
    {
        yield return new WaitForSeconds(time);
        // Skips the revert if the animator was destroyed during the wait.
        if (animToSet.animator != null)
        {
            animToSet.animator.SetBool(animToSet.name, animToSet.boolValue);
        }
    }

}
