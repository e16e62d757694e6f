using UnityEngine;

public class TrapCheck : MonoBehaviour
{
    /// <summary>
    /// Turns a Trap-tagged collider back on once this object leaves it.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Trap")
        {
            Debug.Log("OnTriggerExit2D");
            other.enabled = true;
        }
    }
    
    // Use this for initialization
    void Start ()
    {
    }
    
    // Update is called once per frame
    void Update ()
    {
    }
}
