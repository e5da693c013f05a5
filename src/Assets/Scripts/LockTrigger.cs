/*
 * Reacts when the player, carrying a key, enters this 2D trigger: it unlocks the door, or, when
 * broken, locks it and fires every linked trigger.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LockTrigger : MonoBehaviour
{
    public GameObject door;
    public bool broken;
    public List<GameObject> lockTriggers;
    private void OnTriggerEnter2D(Collider2D other)
    {
        // The player is matched by GameObject name, so renaming that object stops this from
        // firing.
        if (other.name == "Player")
        {
            PlayerState ps = other.GetComponent<PlayerState>();
            if (ps.hasKey)
            {
                Debug.Log("Player has key.");
                if (broken)
                {
                    // The door needs a component with a Lock method to receive this message.
                    door.SendMessage("Lock");
                    foreach (GameObject t in lockTriggers)
                    {
                        t.SendMessage("Trigger");
                    }
                }
                else
                {
                    door.SendMessage("Unlock");
                }
            }
        }
    }
}
