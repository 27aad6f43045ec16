using UnityEngine;
using TMPro;

public class TimerSkript : MonoBehaviour
{
    private float timer;
    private bool isTimerRunning;
    public TMP_Text timerText;

    
    // Methode zum Starten des Timers
    public void StartTimer()
    {
        isTimerRunning = true;
    }

    // Methode zum Stoppen des Timers
    public void StopTimer()
    {
        isTimerRunning = false;
    }

    private void Update()
    {
        // Time only accumulates between StartTimer and StopTimer. The last value stays on display
        // after stopping.
        if (isTimerRunning)
        {
            // Timer aktualisieren
            timer += Time.deltaTime;

            // Anzeigen des Timers auf dem UI-Textelement
            DisplayTimer(timer);
        }
    }

    private void DisplayTimer(float time)
    {
        // Example: 75.5 s gives 1 minute, 15 seconds and 500 ms, shown as "01:15:500".
        int minutes = Mathf.FloorToInt(time / 60f);
        int seconds = Mathf.FloorToInt(time % 60f);
        int milliseconds = Mathf.FloorToInt((time * 1000f) % 1000f);

        timerText.text = string.Format("{0:00}:{1:00}:{2:000}", minutes, seconds, milliseconds);
    }
}
