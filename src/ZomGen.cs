/*
 * Spawns waves of zombies until the game is over. Each wave uses one random side and one prefab
 * for all ZOMBEperGEN zombies and gives each zombie its own random speed between
 * factors.minZombeSpeed and maxZombeSpeed. Waves are GenTimer seconds apart, a value that
 * LevelController keeps shrinking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZomGen : MonoBehaviour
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
        while (!factors.isgameover)
        {

            int LR = RightLeft[Random.Range(0, 2)];
            int ZMW = ZManWoman[Random.Range(0, 2)];
            for (int i = 0; i < factors.ZOMBEperGEN; i++)
            {
                var GO = (ZMW == 1) ? Instantiate(ZMprefab, new Vector3(LR * 26f, -1f, 0f), Quaternion.identity) : Instantiate(ZWprefab, new Vector3(LR * 26f, -1f, 0f), Quaternion.identity);
                // With LR = 1 the zombie starts at x 26, moves in the -x direction and is turned
                // 180 degrees to face left; LR = -1 mirrors this from x -26.
                GO.GetComponent<Rigidbody2D>().velocity = LR * new Vector3(-1f, 0f) * Random.Range(factors.minZombeSpeed, factors.maxZombeSpeed);
                if (LR == 1)
                    GO.transform.eulerAngles = new Vector3(0f, -180f);
                else
                    GO.transform.eulerAngles = new Vector3(0f, 0f);
            }



            yield return new WaitForSeconds(factors.GenTimer);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
 
}
