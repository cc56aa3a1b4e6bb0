/*
 * Ends a run when the parent object's x leaves the band from 386.5 to 406, when the static crashed
 * flag is set elsewhere, or on hitting anything not tagged HighwayRoad. EndGame plays the crash
 * clip, sets DeRes.fadeOut and loads MenuScene after three seconds, while the collision path skips
 * the fade and waits five.
 */
using UnityEngine;
using System.Collections;

public class AnimationControl1 : MonoBehaviour {
	public Transform MotoBiasObj;
	public Transform target;
    public static bool gameOver;
	public bool justStarted;
    public AudioClip crashSound;
    public GameObject parentObj; 

    public static bool crashed;


    void Start () {
        // Statics keep their values across a scene load, so Start resets them and the time scale
        // for each new run.
        Time.timeScale = 1;
        parentObj = transform.parent.gameObject;
        crashed = false;
        justStarted = true;
        gameOver = false;
    }


    void Update()
    {
        if (crashed)
        {
            if (!gameOver)
                StartCoroutine(EndGame());
        }

        if (parentObj.transform.position.x >= 386.5 && parentObj.transform.position.x <= 406)
        {
            return;
        }

        if (!gameOver)
        {
            gameOver = true;
            crashed = true;
            StartCoroutine(EndGame());
        } 
    }


    public IEnumerator EndGame()
    {

        // This runs before the first yield, so from the next frame the checks in Update skip
        // starting another EndGame.
        gameOver = true;
        audio.loop = false;
        audio.pitch = 1;
        audio.clip = crashSound;
        audio.Play();
        DeRes.fadeOut = true;
        yield return new WaitForSeconds(3);
        Application.LoadLevel("MenuScene");
    }

    public IEnumerator OnCollisionEnter(Collision ColliderName)
    {
        if (!ColliderName.collider.CompareTag("HighwayRoad"))
        {
            if (!gameOver)
            {
                gameOver = true;

                audio.loop = false;
                audio.pitch = 1;
                audio.clip = crashSound;
                audio.Play();

                yield return new WaitForSeconds(5);
                Application.LoadLevel("MenuScene");
            }
        }
    }
}
