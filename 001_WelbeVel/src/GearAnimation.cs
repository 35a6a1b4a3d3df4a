/*
 * Watches the parent GAircraft's gear input and, when it differs from the last value seen while no
 * deployment is playing, sets the Animator's Deploying flag and raises OnAnimationStarted. A
 * coroutine clears the flag after deployTime minus three seconds and raises OnAnimationDone. A
 * gear change made while the animation runs is picked up on the first frame after the flag clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GearAnimation : MonoBehaviour
{
    public GAircraft _aircraft;

    public Animator animator;

    public float wasDeployed;

    public float deployed;

    public float deployTime;

    public GameObject wheels;

    public event System.Action OnAnimationDone;
    public event System.Action OnAnimationStarted;

    void Start()
    {
        _aircraft = GetComponentInParent<GAircraft>();
        animator = GetComponent<Animator>();

        wasDeployed = _aircraft.inputGears_output;
    }

    void Update()
    {
        if (_aircraft.inputGears_output != wasDeployed && !animator.GetBool("Deploying"))
        {
            animator.SetBool("Deploying", true);
            AnimationStarted();

            wasDeployed = _aircraft.inputGears_output;

            StartCoroutine(Reset());
        }
    }

    private IEnumerator Reset()
    {
        // Example: deployTime 5 clears the flag after 2 seconds.
        yield return new WaitForSeconds(deployTime - 3);

        animator.SetBool("Deploying", false);

        AnimationDone();
    }

    void AnimationStarted()
    {
        if (OnAnimationStarted != null)
        {
            OnAnimationStarted();
        }
    }

    void AnimationDone()
    {
        if (OnAnimationDone != null)
        {
            OnAnimationDone();
        }
    }
}
