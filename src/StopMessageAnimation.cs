/*
 * Forwards a call to Quests.instance.HideAnimatedMessage to hide the animated message.
 */
using UnityEngine;

public class StopMessageAnimation : MonoBehaviour 
{
    public void CallMethod()
    {
        Quests.instance.HideAnimatedMessage();
    }
}
