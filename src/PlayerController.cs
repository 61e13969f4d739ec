/*
 * Handles the shooter's input and death. A left or right arrow key, or a touch on that half of the
 * screen, turns the player that way and, if under the bullet limit, starts a coroutine that spawns
 * a burst on that side. Touching a zombe-tagged trigger ends the game, adds the score to the saved
 * total and shows the death menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{

    private GameObject DeadScreen;
    private AudioSource BulletAuSrc;
    private AudioSource DiedAuSrc;
    private GameObject GO;
    public GameObject Bullet;
    // Start is called before the first frame update
    void Start()
    {
        // Find sees only active objects, so DeathMenu has to start active; it is hidden here and
        // shown on death.
        DeadScreen = GameObject.Find("DeathMenu");
        DeadScreen.SetActive(false);

        // Depends on component order: the first AudioSource is the shot sound and the second is
        // the death sound.
        BulletAuSrc = GetComponents<AudioSource>()[0];
        DiedAuSrc = GetComponents<AudioSource>()[1];
    }

   

    private void Update()
    {
        if (!factors.isgameover&&(Time.timeScale==1f))
        {
            // Input counts only while timeScale is exactly 1, so a paused game ignores it. A touch
            // exactly on the screen's centre line turns neither way.
            if ((Input.GetKeyDown(KeyCode.LeftArrow)) || ((Input.touchCount > 0) && ((Input.GetTouch(0).phase == TouchPhase.Began) && (Input.GetTouch(0).position.x < Screen.width / 2))))
            {

                transform.eulerAngles = new Vector3(0f, 180f);

                if (factors.bulletcount < factors.Maxbulletcount)
                {

                    BulletAuSrc.Play();
                    GetComponent<Animator>().SetTrigger("Attack1");
                    StartCoroutine(Bullets(true));
                }
            }
        }

        if (!factors.isgameover && (Time.timeScale == 1f))
        {
            if ((Input.GetKeyDown(KeyCode.RightArrow)) || ((Input.touchCount > 0) && ((Input.GetTouch(0).phase == TouchPhase.Began) && (Input.GetTouch(0).position.x > Screen.width / 2))))
            {
                transform.eulerAngles = new Vector3(0f, 0f);
                if (factors.bulletcount < factors.Maxbulletcount)
                {
                    BulletAuSrc.Play();
                    GetComponent<Animator>().SetTrigger("Attack1");
                    StartCoroutine(Bullets(false));
                }
            }
        }
    }

    IEnumerator Bullets(bool left)
    {
        // The whole burst is counted before its bullets spawn; bulletcontroller decrements the
        // count as each bullet leaves view.
        factors.bulletcount += factors.bulletcountonetime;
        for (int i = 0; i < factors.bulletcountonetime; i++)
        {
            if (left)
            {
                // Left bullets spawn at negative x, and bulletcontroller picks its direction from
                // that sign.
                GO= Instantiate(Bullet, new Vector3(-2.75f, -0.58f, 0f), Quaternion.identity);
                GO.transform.eulerAngles =new Vector3(0f, 0f, 90f);
            }
            else
            {
                GO = Instantiate(Bullet, new Vector3(2.75f, -0.58f, 0f), Quaternion.identity);
                GO.transform.eulerAngles = new Vector3(0f, 0f, -90f);
            }
            yield return new WaitForSeconds(factors.TimeBetweenbullets);
        }

    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.tag== "zombe")
        {
            DiedAuSrc.Play();
            factors.isgameover = true;
            GetComponent<Animator>().SetTrigger("isdead");
            // Disabling the player's collider stops this stay callback from repeating on every
            // physics step after death.
            GetComponent<BoxCollider2D>().enabled = false;

            float OldScore = PlayerPrefs.GetFloat("Setting_Score");
            float newScore = OldScore + (float)factors.Score;
            if(newScore>9E7f)
            {
                newScore = 9E7f;
            }

            PlayerPrefs.SetFloat("Setting_Score", newScore);
            GameController.FullScoreWrite(newScore);

            DeadScreen.SetActive(true);
        }
    }

}
