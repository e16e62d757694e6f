using UnityEngine;

/// <summary>
/// Holds the map text assets for each stage, as single and multi sets. The first instance persists
/// across scene loads, and any duplicate destroys its own object.
/// </summary>
public class WorldMapData : MonoBehaviour
{
    public static WorldMapData instance = null;              //Static instance of WorldMapData which allows it to be accessed by any other script.
    
    /// <summary>
    /// Single-map files, one array per stage.
    /// </summary>
    public TextAsset[] single_stage1;
    public TextAsset[] single_stage2;
    public TextAsset[] single_stage3;
    public TextAsset[] single_stage4;
    
    /// <summary>
    /// Multi-map files, kept apart from the single maps for each stage.
    /// </summary>
    public TextAsset[] multi_stage1;
    public TextAsset[] multi_stage2;
    public TextAsset[] multi_stage3;
    public TextAsset[] multi_stage4;
    
    
    //Awake is always called before any Start functions
    void Awake()
    {
        //Check if instance already exists
        if (instance == null)
            //if not, set instance to this
            instance = this;
        //If instance already exists and it's not this:
        else if (instance != this)
            //Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of a WorldMapData.
            Destroy(gameObject);    
        
        //Sets this to not be destroyed when reloading scene
        DontDestroyOnLoad(gameObject);
    }
    
    // Use this for initialization
    void Start()
    {
    }
    
    // Update is called once per frame
    void Update()
    {
    }
}
