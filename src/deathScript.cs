/*
 * Any trigger entry plays one of the Schade1 to Schade7 sounds, picked by a deathCount kept in
 * PlayerPrefs, raises that count up to 6, and reloads the scene 37 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class deathScript : MonoBehaviour
{
    private void OnTriggerEnter()
    {
        if (PlayerPrefs.HasKey("deathCount"))
        {
            // At 6 the count is left unchanged, so Schade7 plays on every later entry.
            if (PlayerPrefs.GetInt("deathCount") == 6)
            {
                GameObject.Find("Schade7").GetComponent<AudioSource>().Play();
                StartCoroutine("dead");
            }
            // Checks run from high to low so a freshly written value is never matched again: at 3,
            // Schade4 plays and 4 is stored, and the checks for 2 and 1 then fail.
            if (PlayerPrefs.GetInt("deathCount") == 5)
            {
                GameObject.Find("Schade6").GetComponent<AudioSource>().Play();
                PlayerPrefs.SetInt("deathCount", 6);
                StartCoroutine("dead");
            }
            if (PlayerPrefs.GetInt("deathCount") == 4)
            {
                GameObject.Find("Schade5").GetComponent<AudioSource>().Play();
                PlayerPrefs.SetInt("deathCount", 5);
                StartCoroutine("dead");
            }
            if (PlayerPrefs.GetInt("deathCount") == 3)
            {
                GameObject.Find("Schade4").GetComponent<AudioSource>().Play();
                PlayerPrefs.SetInt("deathCount", 4);
                StartCoroutine("dead");
            }
            if (PlayerPrefs.GetInt("deathCount") == 2)
            {
                GameObject.Find("Schade3").GetComponent<AudioSource>().Play();
                PlayerPrefs.SetInt("deathCount", 3);
                StartCoroutine("dead");
            }
            if (PlayerPrefs.GetInt("deathCount") == 1)
            {
                GameObject.Find("Schade2").GetComponent<AudioSource>().Play();
                PlayerPrefs.SetInt("deathCount", 2);
                StartCoroutine("dead");
            }
        }
        else
        {
            // With no stored count this is the first entry.
            GameObject.Find("Schade1").GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("deathCount", 1);
            StartCoroutine("dead");
        }
    }
   /// <summary>
   /// Reloads the active scene by build index; PlayerPrefs keeps deathCount across the reload.
   /// </summary>
   IEnumerator dead()
    {
        yield return new WaitForSeconds(37f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
