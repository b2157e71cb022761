/*
 * Runs a timed reward button. The last claim time is saved in PlayerPrefs as DateTime ticks. Each
 * frame, while the button is disabled, a countdown label is updated. Once waitTime milliseconds
 * have passed, IsRewardReady turns on the animator, shows "Ready!" and the button is made
 * interactable again. Clicking stores a new timestamp and disables the button.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Rewards : MonoBehaviour
{
    public static Rewards instance;

    public Text timerText;
    public Animator animator;
    public float secondsLeft;
    public Button rewardButton;

    private ulong lastRewardOpen;
    public float waitTime = 600000;
    private ulong timeDifference;

    private ulong ms;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // With no saved key the default parses to 0, so the elapsed time is huge and the reward
        // starts out ready.
        lastRewardOpen = System.UInt64.Parse(PlayerPrefs.GetString("LastOpened", "0000"));
        if(!IsRewardReady())
        {
            rewardButton.interactable = false;
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        if (!rewardButton.IsInteractable())
        {
            if(IsRewardReady())
            {
                rewardButton.interactable = true;
            }
            else
            {
                InitiateTimer();
                string s = "";
                // Strips whole hours so only minutes and seconds remain; e.g. 360 s left gives
                // "06m 00s".
                secondsLeft -= (int)secondsLeft / 3600 * 3600;
                s += ((int)secondsLeft / 60).ToString("00") + "m ";
                s += ((int)secondsLeft % 60).ToString("00") + "s ";
                timerText.text = s;
            }
        }
    }
   
    public void RewardClick()
    {
        lastRewardOpen = (ulong)DateTime.Now.Ticks;
        PlayerPrefs.SetString("LastOpened", lastRewardOpen.ToString());
        rewardButton.interactable = false;
        PurchaseManager.instance.ActivatePanel(6);
    }
    
    bool IsRewardReady()
    {
        InitiateTimer();
        if (secondsLeft < 0)
        {
            animator.enabled = true;
            timerText.text = "Ready!";
            return true;
        }
        else
        {
            animator.enabled = false;
            return false;
        }
    }
    void InitiateTimer()
    {
        timeDifference = (ulong)DateTime.Now.Ticks - lastRewardOpen;
        ms = timeDifference / 10000;
        // Ticks are 100 ns, so dividing by 10000 gives milliseconds; e.g. 240000 ms after a claim,
        // (600000 − 240000) / 1000 = 360 s left.
        secondsLeft = (waitTime - ms) / 1000;
    }
}
