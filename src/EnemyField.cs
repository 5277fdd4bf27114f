/*
 * Child trigger that lets its parent Enemy sense the player: entering sets goodAttack and sends
 * Activate, and leaving sends only DeActivate.
 */
using UnityEngine;

public class EnemyField : MonoBehaviour {

    Enemy enemy;

    void OnTriggerEnter(Collider other)
    {
        Enemy enemy = gameObject.transform.parent.GetComponent<Enemy>();
        if (other.gameObject.tag == "Player")
        {
            enemy.goodAttack = true;
            gameObject.transform.parent.gameObject.SendMessage("Activate");
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            gameObject.transform.parent.gameObject.SendMessage("DeActivate");
        }
    }
}
