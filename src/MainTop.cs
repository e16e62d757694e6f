/*
 * Shows the main screen's top view: the selected player's figure and one NPC figure for each
 * unlocked collection item. Start refreshes player stats before spawning, and HideMainTopObject
 * and ShowMainTopObject remove and respawn the same set by tag.
 */
using UnityEngine;

public class MainTop : MonoBehaviour {

    public GameObject playerTestPref;
    public GameObject[] nowPlayerTopView;

    public GameObject npcCharacter1, npcCharacter2, npcCharacter3, npcCharacter4;
    GameObject npc1, npc2, npc3;

    readonly Vector3 playerPosition = new Vector3(-0.8f, 1.31f, 0f);
    Vector3 npcPosition1 = new Vector3(-0.10f, 1.31f, 0f);
    Vector3 npcPosition2 = new Vector3(0.25f, 1.31f, 0f);
    Vector3 npcPosition3 = new Vector3(0.60f, 1.31f, 0f);
    Vector3 npcPosition4 = new Vector3(0.95f, 1.31f, 0f);
    Vector3 npcPosition5 = new Vector3(-1.10f, 1.28f, 0f);

    void Start ()
    {
        PlayerManager.instance.PlayerStatRefresh();
        NowPlayerOnTop();
        CollectionItems();
        npc1 = GameObject.Find("QuestNpc1");
    }

    /// <summary>
    /// Destroys the current PlayerOnTop-tagged view first, so repeated calls leave a single player
    /// figure.
    /// </summary>
    void NowPlayerOnTop()
    {
        Destroy(GameObject.FindGameObjectWithTag("PlayerOnTop"));
        Instantiate(nowPlayerTopView[PlayerManager.instance.nowSelectedPlayer], playerPosition, Quaternion.identity);
    }

    /// <summary>
    /// Items 0, 1 and 2 each unlock one NPC at its own position when their flag is 1.
    /// </summary>
    void CollectionItems()
    {
        if (PlayerManager.instance.collectItemActivation[0] == 1)
            Instantiate(npcCharacter1, npcPosition4, Quaternion.identity);
        if (PlayerManager.instance.collectItemActivation[1] == 1)
            Instantiate(npcCharacter2, npcPosition5, Quaternion.identity);
        if (PlayerManager.instance.collectItemActivation[2] == 1)
            Instantiate(npcCharacter3, npcPosition3, Quaternion.identity);
    }

    /// <summary>
    /// Removes figures by tag, so only spawned objects carrying PlayerOnTop or NpcOnTop are hidden.
    /// </summary>
    public void HideMainTopObject()
    {
        Destroy(GameObject.FindGameObjectWithTag("PlayerOnTop"));
        GameObject[] npc = GameObject.FindGameObjectsWithTag("NpcOnTop");
        foreach (GameObject N in npc)
        {
            Destroy(N);
        }
    }

    public void ShowMainTopObject()
    {
        NowPlayerOnTop();
        CollectionItems();          
    }

    void Update () {
	
	}
}
