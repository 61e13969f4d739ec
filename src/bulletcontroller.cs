/*
 * Moves a bullet sideways at factors.Bulletspeed in the direction given by its spawn side, and
 * frees its place in factors.bulletcount once it leaves view. On hitting a zombe-tagged collider
 * it scores and kills that zombie.
 */
using UnityEngine;

public class bulletcontroller : MonoBehaviour
{
    public GameObject N1;
    public GameObject N2;
    public GameObject N3;
    public GameObject N4;
    public GameObject N5;
    public GameObject N6;
    public GameObject N7;
    public GameObject N8;

    public Sprite s1;
    public Sprite s2;
    public Sprite s3;
    public Sprite s4;
    public Sprite s5;
    public Sprite s6;
    public Sprite s7;
    public Sprite s8;
    public Sprite s9;
    public Sprite s0;

    // Start is called before the first frame update
    void Start()
    {
        // Positive x moves right; zero or negative x moves left.
        if (transform.position.x > 0)
            GetComponent<Rigidbody2D>().velocity = Vector3.right * factors.Bulletspeed;
        else
            GetComponent<Rigidbody2D>().velocity = Vector3.left * factors.Bulletspeed;
    }

   private void OnBecameInvisible()
    {
        Destroy(this.gameObject);
        factors.bulletcount--;
    }
    private void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag== "zombe")
        {
            Destroy(this.gameObject);
            // Disabling the zombie's collider stops further bullets and the player from hitting it
            // during its death animation. The score is its truncated horizontal speed, so 7.8
            // gives 7.
            collision.GetComponent<BoxCollider2D>().enabled = false;

            GameController.ScoretWrite((int)Mathf.Abs(collision.GetComponent<Rigidbody2D>().velocity.x));
            collision.GetComponent<Rigidbody2D>().velocity = Vector3.zero;

            collision.GetComponent<Animator>().SetTrigger("isdead");
            Destroy(collision.gameObject, factors.DestroyTime);

            factors.BulletWrite();




        }
    }
}
