/*
 * Launches the rocket when CheckForStorm receives the value held in the shared static dateToStorm.
 * One second later it switches to room 0, adds 25 attention, raises onLaunch, and plays the sound
 * and animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(AudioSource))]
public class Rakete : MonoBehaviour
{

    public static int dateToStorm;

    public UnityEvent onLaunch;

    public Animation animation;
    
    private AudioSource audioSource;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void CheckForStorm(int current) {

        if(current == dateToStorm) {
            // The delay runs as a coroutine hosted on GameManager, so its lifetime follows that
            // object rather than this one.
            GameManager.instance.StartCoroutine(DoLater(1f, () => {
                GameManager.instance.SetToRoom(0);
                GameManager.instance.AddAttention(25);
                onLaunch.Invoke();
                Debug.Log("Launch rocket");
                audioSource.Play();
                animation.Play();
            }));
        }
    }

    /// <summary>
    /// Waits the given seconds in scaled game time, then runs the action.
    /// </summary>
    public static IEnumerator DoLater(float seconds, System.Action action) {
        yield return new WaitForSeconds(seconds);
        action();
    }
}
