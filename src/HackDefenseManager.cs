/*
 * Quits the application when TimeProtection raises its speed-hack event, subscribing in Start and
 * unsubscribing in OnDestroy.
 */
using UnityEngine;

public class HackDefenseManager : MonoBehaviour
{

    void Start()
    {
        TimeProtection.onSpeedHackDetect += OnSpeedHackDetect;
    }

    void OnDestroy()
    {
        TimeProtection.onSpeedHackDetect -= OnSpeedHackDetect;
    }

    private void OnSpeedHackDetect()
    {
        Application.Quit();
    }
}
