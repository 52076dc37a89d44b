/*
 * Singleton that holds the attention and credibility scores and links the calendar, tweets and
 * wallet. Score changes are queued as pending differences and eased into the sliders each frame.
 * Full attention wins and zero credibility loses, and a completed action finishes the day and then
 * plays that day's tweets.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    private static GameManager _instance;
    public float credibility;
    public float attention;
    public Slider attentionBar;
    public Slider credibilityBar;

    public Calendar calendar;
    public Tweets tweets;
    public Money wallet;
    public UnityEvent lost;
    public UnityEvent won;

    public GameObject[] Rooms;
    private float diffAttention;
    private float diffCredibility;

    private float sliderThreshHold = 0.05f;

    public int money => wallet.currentMoney;

    public static GameManager instance => _instance;

    public void SetToRoom(int id)
    {
        // Activates only the room whose index matches, so an id outside the array hides every
        // room.
        for (int i = 0; i < Rooms.Length; i++) Rooms[i].SetActive(i == id);
    }

    private void Awake()
    {
        attention = (int) attentionBar.value;
        credibility = (int) credibilityBar.value;
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        _instance = this;
    }

    private void Update()
    {
        if (instance.diffAttention != 0)
        {
            float old = instance.attention;
            // Each frame applies 10% of what is pending, so +10 pending adds 1 and leaves 9, then
            // adds 0.9 and leaves 8.1.
            float lerped = Mathf.Lerp(old, old + diffAttention, 0.1f);
            diffAttention -= lerped - old;
            instance.attention = lerped;
            
            // Once less than 0.05 remains, the score snaps to the nearest integer and the pending
            // difference is cleared, which ends the easing.
            if (Mathf.Abs(instance.diffAttention) < instance.sliderThreshHold)
            {
                instance.attention = Mathf.RoundToInt(instance.attention);
                instance.diffAttention = 0;
            }
            
            attentionBar.value = instance.attention;
            if (instance.attention >= attentionBar.maxValue)
            {
                won.Invoke();
            }
        }


        if (instance.diffCredibility != 0)
        {
            float oldLerped = instance.credibility;
            float lerped = Mathf.Lerp(instance.credibility, instance.credibility + diffCredibility, 0.1f);
            diffCredibility -= lerped - oldLerped;
            instance.credibility = lerped;
            if (Mathf.Abs(instance.diffCredibility) < instance.sliderThreshHold)
            {
                instance.credibility = Mathf.RoundToInt(instance.credibility);
                instance.diffCredibility = 0;
            }

            credibilityBar.value = instance.credibility;
            if (instance.credibility <= 0)
            {
                lost.Invoke();
            }
        }
    }

    public void OnLastDay()
    {
        // Ends the game either way: attention at or above the slider maximum wins, and anything
        // lower loses.
        if (instance.attention >= attentionBar.maxValue)
        {
            won.Invoke();
        }
        else
        {
            lost.Invoke();
        }
    }

    public void AddAttention(int att)
    {
        // Deltas accumulate, so calls made before the easing finishes add up: +5 followed by -2
        // leaves 3 pending.
        instance.diffAttention += att;
    }

    public void AddCredibility(int cred)
    {
        instance.diffCredibility += cred;
    }

    public void AddMoney(int amount)
    {
        wallet.AddMoney(amount);
    }

    public void ActionDone()
    {
        // The calendar advances first, so new-day listeners run before the day's tweets are
        // queued.
        calendar.FinishDay();
        tweets.DayPasses();
    }

    public void OnRoomChanged()
    {
        // Snaps every Interactable in the scene back to its start position and stops its easing.
        var interactables = FindObjectsOfType<Actions.Interactable>();
        foreach (var interactable in interactables)
        {
            interactable.CancelLerpAndSetBackToStartPosition();
        }
    }
}
