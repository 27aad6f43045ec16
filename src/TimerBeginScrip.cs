/*
 * Runs a countdown on the attached TMP_Text once Start begins it: one second apart it shows 2 in
 * yellow, 1 in red, then GO in red, and clears the text a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class TimerBeginScrip : MonoBehaviour
{
    private void Start()
    {
       StartCoroutine("time");
    }

    IEnumerator time()
    {
        // During the first second the component keeps whatever text it already shows.
        yield return new WaitForSeconds(1f);
        GetComponent<TMP_Text>().text = "2";
        GetComponent<TMP_Text>().color = new Color(255f, 255f, 0, 255f);
        yield return new WaitForSeconds(1f);
        GetComponent<TMP_Text>().text = "1";
        GetComponent<TMP_Text>().color = new Color(255f, 0, 0, 255f);
        yield return new WaitForSeconds(1f);
        GetComponent<TMP_Text>().color = new Color(255f, 0, 0, 255f);
        GetComponent<TMP_Text>().text = "GO";
        yield return new WaitForSeconds(1f);
        GetComponent<TMP_Text>().text = "";
    }
}
