/*
 * Sends DealDamage, carrying this collider, to any enemy-tagged or "Dr" object it touches. The
 * receiver reads this collider's tag to tell a punch from a kick.
 */
using UnityEngine;

public class DealDamageHandler : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Enemy1" || other.tag == "Enemy2" || other.tag == "Enemy3" || other.tag == "Dr")
        {
            other.gameObject.SendMessage("DealDamage", gameObject.GetComponent<Collider>());
        }
    }
}
