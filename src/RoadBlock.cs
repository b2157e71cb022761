/*
 * Trigger obstacle. A player hitting it counts toward the roadBlockHit quest, hides its sprite and
 * costs damage and health. An enemy touching it is exploded and deactivated.
 */
using UnityEngine;

public class RoadBlock : MonoBehaviour
{
    public bool hit;
    public bool hit1;
    void OnTriggerEnter2D(Collider2D other)
    {
        // The hit flag limits the player penalty to the first contact; only the sprite is hidden,
        // so later triggers still arrive and are ignored.
        if(other.gameObject.tag.Equals("Player") && !hit)
        {
            hit =  true;
            GameManager.SetQuestProgress("roadBlockHit", GameManager.FetchQuestProgress("roadBlockHit") + 1);
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            PlayerScript.instance.damage -= 100;
            PlayerScript.instance.reducePlayerHealth(1);
        }

        if (other.gameObject.tag.Equals("enemy"))
        {
            EnemyScript.instance.explosenBlastEffect();
            Instantiate(GamePlayManager.instance.explosionObject, other.gameObject.transform.position, other.gameObject.transform.rotation);
            other.gameObject.SetActive(false);
        }
    }

}
