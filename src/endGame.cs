/*
 * Any trigger entry plays disco, stops snkey, sets the Player's canMove false and stops the Timmah
 * timer.
 */
using UnityEngine;

public class endGame : MonoBehaviour
{
    public AudioSource disco;
    public AudioSource snkey;
    private void OnTriggerEnter()
    {
        disco.Play();
        snkey.Stop();
        GameObject.Find("Player").GetComponent<FPS>().canMove = false;
        GameObject.Find("Timmah").GetComponent<TimerSkript>().StopTimer();
    }
}
