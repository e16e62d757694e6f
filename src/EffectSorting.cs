using UnityEngine;

public class EffectSorting : MonoBehaviour {
 public int sortingOrder;
    public string sortingLayerName = "Effect";

    // Use this for initialization
    void Awake () {
        // Setting the layer and order in Awake applies them before the first frame is drawn; the
        // object must have a Renderer.
        GetComponent<Renderer>().sortingLayerName = sortingLayerName;
        GetComponent<Renderer>().sortingOrder = sortingOrder;
    }
    
    void Start()
    {
        // The effect destroys itself after one second.
        Destroy(gameObject, 1f);
    }

    // Update is called once per frame
    void Update () {
    
	}
}
