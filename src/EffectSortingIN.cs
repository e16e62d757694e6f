using UnityEngine;

public class EffectSortingIN : MonoBehaviour {
    public int sortingOrder;
    public string sortingLayerName = "Effect";

    // Use this for initialization
    void Awake ()
    {
        // A Renderer is required, as with EffectSorting.
        GetComponent<Renderer>().sortingLayerName = sortingLayerName;
        GetComponent<Renderer>().sortingOrder = sortingOrder;
    }

    void Start()
    {
        // Unlike EffectSorting, the object is only deactivated after one second, not destroyed, so
        // it can be turned on again; Start does not run again when it is.
        Invoke("EffectHidden", 1f);
    }

    void EffectHidden() {
        this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
