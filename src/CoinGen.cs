using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinGen : MonoBehaviour
{
    public GameObject CoinPrize;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Gen());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Spawns one coin at a random x across the top after a random delay between MinCoinTime and
    /// MaxCoinTime.
    /// </summary>
    IEnumerator Gen()
    {
        while (!factors.isgameover)
        {
            yield return new WaitForSeconds(Random.Range(factors.MinCoinTime, factors.MaxCoinTime));
            // The wait can outlast the round, so game-over is checked again before spawning a
            // coin.
            if (factors.isgameover)
                break;

            float x = Random.Range(-16f,16f);
            var GO = Instantiate(CoinPrize, new Vector3(x, 4.88f, -3f), Quaternion.identity);
            // Untapped coins disappear after two seconds.
            Destroy(GO, 2f);
        }
    }
}
