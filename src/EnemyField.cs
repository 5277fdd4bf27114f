using UnityEngine;

/// <summary>
/// Detection zone on a child object that turns its parent enemy's pursuit on and off as the player
/// enters and leaves.
/// </summary>
public class EnemyField : MonoBehaviour {

    Enemy enim;

    void OnTriggerEnter(Collider other)
    {
        // FindObjectOfType returns whichever Enemy it finds first, which need not be this zone's
        // parent.
        Enemy enim = FindObjectOfType(typeof(Enemy)) as Enemy;
        if (other.gameObject.tag == "Player")
        {
            enim.goodAttack = true;
            // SendMessage requires a receiver on the parent and raises an error if no component
            // there handles Activate.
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
