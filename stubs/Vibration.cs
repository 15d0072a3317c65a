/*
 * Stand-in for the vibration device: it logs what the device would do.
 */
using UnityEngine;

public static class Vibration
{
    public static void Vibrate(long milliseconds) => Debug.Log("Vibrate " + milliseconds + " ms");

    public static void Cancel() => Debug.Log("Vibration cancelled");
}
