/*
 * Feeds the menu background with an endless stream of zombies. Every 0.7 seconds one of two
 * prefabs is spawned at x 26 or -26, sent toward the other side at 5 to 10 units per second, and
 * shrunk to a fixed scale. It ignores game-over state and runs until its object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZomGenMenu : MonoBehaviour
{
    public GameObject ZMprefab;
    public GameObject ZWprefab;
    int[] RightLeft = { 1, -1 };
    int[] ZManWoman = { 1, -1 };
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Gen());
    }

    IEnumerator Gen()
    {
        while (true)
        {

            int LR = RightLeft[Random.Range(0, 2)];
            int ZMW = ZManWoman[Random.Range(0, 2)];



            {
                var GO = (ZMW == 1) ? Instantiate(ZMprefab, new Vector3(LR * 26f, -1.4f, 0f), Quaternion.identity) : Instantiate(ZWprefab, new Vector3(LR * 26f, -1.4f, 0f), Quaternion.identity);
                GO.GetComponent<Rigidbody2D>().velocity = LR * new Vector3(-1f, 0f) * Random.Range(5f, 10f);
                if (LR == 1)
                    GO.transform.eulerAngles = new Vector3(0f, -180f);
                else
                    GO.transform.eulerAngles = new Vector3(0f, 0f);

                GO.transform.localScale = new Vector3(0.5010687f, 0.4506086f, 0f);
                yield return new WaitForSeconds(0.7f);
            }

        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
