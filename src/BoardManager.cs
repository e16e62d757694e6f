/*
 * Builds a level's board from Unity prefabs in one of two ways. SetupScene loads a text map asset,
 * chosen from WorldMapData by stage name and by either a shared multi-map counter or the current
 * level number. It lays a floor ringed by outer walls, then spawns one prefab per map character.
 * SetupSceneRandom instead lays a columns-by-rows board and fills a pool of inner cells. It draws
 * cells from that pool without replacement for food, enemies and walls, and places the player,
 * receiver and four outside walls at fixed edge cells. Awake must run first, since both paths read
 * the stage name and the prefab index it derives.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoardManager : MonoBehaviour {

    public GameObject deliveryMan;
    public GameObject[] playerCharacter;
    /// <summary>
    /// Index into playerCharacter, copied from PlayerManager in Awake; both board paths spawn that
    /// prefab.
    /// </summary>
    private int selectedPlayerNum;

    string nowStageName;
    /// <summary>
    /// Index shared by stageTileGrid, foodTiles, bWallTiles and receiver. Awake maps stage4 to 0,
    /// so it reuses stage1's prefabs, and an unknown stage name leaves it at 0.
    /// </summary>
    int stageGridNum;

    public GameObject exit;

    public GameObject tileGrid;
    public GameObject[] stageTileGrid;  

    public GameObject gateway;
    
    public GameObject[] floorTiles;
    public GameObject[] outerWallTiles;

    public GameObject[] wallStage1;
    public GameObject[] wallStage2;
    public GameObject[] wallStage3;
    public GameObject[] wallStage4;

    public GameObject[] outsideWall;
    public GameObject singleBWall;
    public GameObject[] receiver;

    public GameObject[] bWallTiles;
    public GameObject[] foodTiles;
    public GameObject[] enemyTiles;
    public GameObject trapFire;
    
   

    /// <summary>
    /// Parent for the floor and outer wall tiles only; map objects and randomly placed objects are
    /// instantiated at the scene root.
    /// </summary>
    private Transform boardHolder;
    private MapData m_mapData;

    public TextAsset m_defaultMap;

    public  TextAsset[] m_map_texasset;
    public TextAsset[] m_map_textassetGreenland;

    int map_foodCount;
    int map_wallCount;
    int map_monsterCount;
    int map_swordCount;

    /// <summary>
    /// Parsed map. data is indexed [row, column], and the cell at [l, w] is spawned at world
    /// position (w, l).
    /// </summary>
    struct MapData
    {
        public int width;
        public int length;
        public char[,] data;
        public float[,] height;
        public int[,] gemParticleIndex;
    }


    /// <summary>
    /// Size of the random board in cells; the fixed placements in SetupSceneRandom line up with the
    /// edges only at the default 8 by 8.
    /// </summary>
    public int columns = 8;
    public int rows = 8;

    /// <summary>
    /// Serializable so each range can be edited in the Inspector; both bounds are inclusive when
    /// the layout methods use them.
    /// </summary>
    [System.Serializable]
    public class Count
    {
        public int minimum;
        public int maximum;

        public Count(int min, int max)
        {
            minimum = min;
            maximum = max;
        }
    }
    public Count wallCount = new Count(2, 4);
    public Count bWallcount = new Count(2, 6);
    public Count foodCount = new Count(1, 5);
    public Count enemyCount = new Count(0, 3);

    /// <summary>
    /// Pool of free cells for the random path; RandomPosition removes each cell it hands out.
    /// </summary>
    List<Vector3> gridPositions = new List<Vector3>();

    /// <summary>
    /// Reads the stage and player choice here so they are set before either board path runs.
    /// </summary>
    void Awake() {

        nowStageName = StageInformation.instance.stageName;
        selectedPlayerNum = PlayerManager.instance.nowSelectedPlayer;

        switch (nowStageName)
        {
            case "stage1":
                stageGridNum = 0;
                break;
            case "stage2":
                stageGridNum = 1;
                break;
            case "stage3":
                stageGridNum = 2;
                break;
            case "stage4":
                stageGridNum = 0;
                break;
            default:
                break;
        }
    }

	void Start () {
	
	}

    /// <summary>
    /// Walks every map cell and spawns the prefab for its character: f food, e a random enemy, s a
    /// stage wall, w a bWallTiles prefab, p the selected player, z the receiver, g the gateway, t
    /// the fire trap. Any other character, including the '\0' left in short rows, spawns nothing.
    /// </summary>
    void CreateMap()
    {
        for (int w = 0; w < m_mapData.width; w++)
        {
            for (int l = 0; l < m_mapData.length; l++)
            {
                if (m_mapData.data[l, w] == 'f')
                {
                    Vector3 foodPos = new Vector3(w, l, 0);
                    GameObject foodGameObj = foodTiles[stageGridNum];
                    Instantiate(foodGameObj, foodPos, Quaternion.identity);
                }

                else if (m_mapData.data[l, w] == 'e')
                {
                    Vector3 enemyPos = new Vector3(w, l, 0);
                    // Enemies pick any prefab at random rather than following stageGridNum.
                    GameObject enemyGameObj = enemyTiles[Random.Range(0, enemyTiles.Length)];
                    Instantiate(enemyGameObj, enemyPos, Quaternion.identity);
                }
                else if (m_mapData.data[l, w] == 's')
                {
                    Vector3 wallPos = new Vector3(w, l, 0);
                    
                    // stage4 draws from wallStage1, matching stageGridNum's reuse of stage1
                    // prefabs; other stage names spawn no wall here.
                    switch (nowStageName)
                    {
                        case "stage1" :
                            Instantiate(wallStage1[Random.Range(0, wallStage1.Length)], wallPos, Quaternion.identity);
                            break;
                        case "stage2":
                            Instantiate(wallStage2[Random.Range(0, wallStage2.Length)], wallPos, Quaternion.identity);
                            break;
                        case "stage3":
                            Instantiate(wallStage3[Random.Range(0, wallStage3.Length)], wallPos, Quaternion.identity);
                            break;
                        case "stage4":
                            Instantiate(wallStage1[Random.Range(0, wallStage1.Length)], wallPos, Quaternion.identity);
                            break;
                        default:
                            break;
                    }
                }
                else if (m_mapData.data[l, w] == 'w')
                {
                    Vector3 wallPos = new Vector3(w, l, 0);
                    GameObject bWallGameObj = bWallTiles[stageGridNum];
                    Instantiate(bWallGameObj, wallPos, Quaternion.identity);
                }
                else if (m_mapData.data[l, w] == 'p')
                {
                    Vector3 playerPos = new Vector3(w, l, 0);
                    GameObject playerObj = playerCharacter[selectedPlayerNum];
                    Instantiate(playerObj, playerPos, Quaternion.identity);
                }
                else if (m_mapData.data[l, w] == 'z')
                {
                    Vector3 receiverPos = new Vector3(w, l, 0);
                    GameObject receiverGameObj = receiver[stageGridNum];
                    Instantiate(receiverGameObj, receiverPos, Quaternion.identity);
                }
                else if (m_mapData.data[l, w] == 'g')
                {
                    Vector3 gatewayPos = new Vector3(w, l, 0);
                    Instantiate(gateway, gatewayPos, Quaternion.identity);
                }
                else if (m_mapData.data[l, w] == 't')
                {
                    Vector3 firePos = new Vector3(w, l, 0);
                    Instantiate(trapFire, firePos, Quaternion.identity);
                }
            }
        }
    }
    
    /// <summary>
    /// Queues every map cell, width times length positions, into the pool.
    /// </summary>
    void InitialiseList()
    {
        gridPositions.Clear();

        for (int w = 0; w < m_mapData.width; w++)
        {
            for (int l = 0; l < m_mapData.length; l++)
            {
                gridPositions.Add(new Vector3(w, l, 0f));
            }
        }
    }

    /// <summary>
    /// Queues only inner cells and skips the outer ring: 8 by 8 gives columns 1 to 6 and rows 1 to
    /// 6, 36 cells. SetupSceneRandom puts its fixed objects on the edge cells left out, so random
    /// draws can't land on them.
    /// </summary>
    void RandomMapInitialiseList()
    {
        gridPositions.Clear();

        for (int w = 1; w < columns - 1; w++)
        {
            for (int l = 1; l < rows - 1; l++)
            {
                gridPositions.Add(new Vector3(w, l, 0f));
            }
        }

    }

    /// <summary>
    /// Lays one tile per cell from -1 to width and -1 to length, so the map is framed by a ring of
    /// outer wall. For width 5 and length 7 that is 7 by 9 = 63 tiles, 35 floor and 28 wall.
    /// m_mapData must be loaded first.
    /// </summary>
    void BoardSetup()
    {
        CreateTileGrid();

        boardHolder = new GameObject("Board").transform;

        for (int w = -1; w < m_mapData.width + 1; w++)
        {
            for (int l = -1; l < m_mapData.length + 1; l++)
            {
                GameObject toInstantiate = floorTiles[Random.Range(0, floorTiles.Length)];

                // Any cell on the ring outside the map gets a random outer wall in place of the
                // floor picked above.
                if (w == -1 || w == m_mapData.width || l == -1 || l == m_mapData.length)
                {
                    toInstantiate = outerWallTiles[Random.Range(0, outerWallTiles.Length)];
                }

                GameObject instace = Instantiate(toInstantiate, new Vector3(w, l, 0f), Quaternion.identity);
                instace.transform.SetParent(boardHolder);
            }
        }
    }

    /// <summary>
    /// Same framing as BoardSetup over columns by rows; 8 by 8 lays 100 tiles, 64 floor and 36
    /// wall.
    /// </summary>
    void RandomBoardSetup() {
        CreateTileGrid();

        boardHolder = new GameObject("Board").transform;

        for (int w = -1; w < columns + 1; w++)
        {
            for (int l = -1; l < rows + 1; l++)
            {
                GameObject toInstantiate = floorTiles[Random.Range(0, floorTiles.Length)];

                if (w == -1 || w == columns || l == -1 || l == rows)
                {
                    toInstantiate = outerWallTiles[Random.Range(0, outerWallTiles.Length)];
                }

                GameObject instace = Instantiate(toInstantiate, new Vector3(w, l, 0f),
                    Quaternion.identity);

                instace.transform.SetParent(boardHolder);
            }
        }
    }

    /// <summary>
    /// Draws a random pool cell and removes it, so no two random objects share a cell. The pool
    /// must not be empty when this is called.
    /// </summary>
    Vector3 RandomPosition()
    {
        int randomIndex = Random.Range(0, gridPositions.Count);
        Vector3 randomPosition = gridPositions[randomIndex];
        gridPositions.RemoveAt(randomIndex);

        return randomPosition;
    }

    /// <summary>
    /// Spawns between minimum and maximum objects, each a random prefab from tileArray on its own
    /// drawn cell.
    /// </summary>
    void LayoutObjectAtRandom(GameObject[] tileArray, int minimum, int maximum)
    {
        // Random.Range with ints excludes its upper bound, hence the + 1: the default Count(2, 4)
        // gives 2, 3 or 4.
        int objectCount = Random.Range(minimum, maximum + 1);

        for (int i = 0; i < objectCount; i++)
        {
            Vector3 randomPosition = RandomPosition();
            GameObject tileChoice = tileArray[Random.Range(0, tileArray.Length)];
            Instantiate(tileChoice, randomPosition, Quaternion.identity);
        }
    }

    /// <summary>
    /// Same as LayoutObjectAtRandom but always spawns the one given prefab.
    /// </summary>
    void LayoutSingleObjectAtRandom(GameObject tileObject,int minimum, int maximum)
    {
        int objectCount = Random.Range(minimum, maximum + 1);

        for (int i = 0; i < objectCount; i++)
        {
            Vector3 randomPosition = RandomPosition();
            Instantiate(tileObject, randomPosition, Quaternion.identity);
        }
    }

    /// <summary>
    /// Loads the map asset, then builds in a fixed order: the board needs width and length from the
    /// load, and CreateMap needs the loaded cells.
    /// </summary>
    public void SetupScene(int level)
    {
        // In multi-map mode the map comes from multimapStartPoint, which is advanced after
        // loading, so each call plays the next entry in the stage's multi list.
        if (LevelDataManager.instance.multimapCheck == 1)
        {
            if (nowStageName == "stage1")
            {
                LoadFromAsset(WorldMapData.instance.multi_stage1[LevelDataManager.instance.multimapStartPoint]);
            }
            else if (nowStageName == "stage2")
            {
                LoadFromAsset(WorldMapData.instance.multi_stage2[LevelDataManager.instance.multimapStartPoint]);
            }
            else if (nowStageName == "stage3")
            {
                LoadFromAsset(WorldMapData.instance.multi_stage3[LevelDataManager.instance.multimapStartPoint]);
            }
            else if (nowStageName == "stage4")
            {
                LoadFromAsset(WorldMapData.instance.multi_stage4[LevelDataManager.instance.multimapStartPoint]);
            }

            LevelDataManager.instance.multimapStartPoint++;
        }

        else {

            // Otherwise levels are numbered from 1, so level 3 loads single list entry 2.
            if (nowStageName == "stage1")
            {
                LoadFromAsset(WorldMapData.instance.single_stage1[StageInformation.instance.currentLevelNum - 1]);
            }
            else if (nowStageName == "stage2")
            {
                LoadFromAsset(WorldMapData.instance.single_stage2[StageInformation.instance.currentLevelNum - 1]);
            }
            else if (nowStageName == "stage3")
            {
                LoadFromAsset(WorldMapData.instance.single_stage3[StageInformation.instance.currentLevelNum - 1]);
            }
            else if (nowStageName == "stage4")
            {
                LoadFromAsset(WorldMapData.instance.single_stage4[StageInformation.instance.currentLevelNum - 1]);
            }
        }
        
        BoardSetup();
        InitialiseList();
        CreateMap();
    }

    /// <summary>
    /// The default maxima draw at most 5 food, 3 enemies, 4 walls and 6 single walls, 18 cells,
    /// fewer than the 36 inner cells of an 8 by 8 board.
    /// </summary>
    public void SetupSceneRandom(int level) {

        RandomBoardSetup();
        RandomMapInitialiseList();

        LayoutObjectAtRandom(foodTiles, foodCount.minimum, foodCount.maximum);
        LayoutObjectAtRandom(enemyTiles, enemyCount.minimum, enemyCount.maximum);

        GameObject playerObj = playerCharacter[selectedPlayerNum];
        GameObject receiverGameObj = receiver[stageGridNum];

        // At 8 by 8 the player starts at corner (0, 0) and the receiver at the opposite corner (7,
        // 7), both outside the inner pool.
        Instantiate(playerObj, new Vector3(columns - 8 , rows - 8, 0f), Quaternion.identity);
        Instantiate(receiverGameObj, new Vector3(columns - 1, rows - 1, 0f), Quaternion.identity);

        // At the default size these four land on edge cells (0, 4), (4, 0), (3, 7) and (7, 5), so
        // they never overlap pool draws.
        Instantiate(outsideWall[Random.Range(0, outsideWall.Length)], new Vector3(columns - 8, rows - 4, 0f), Quaternion.identity);
        Instantiate(outsideWall[Random.Range(0, outsideWall.Length)], new Vector3(columns - 4, rows - 8, 0f), Quaternion.identity);
        Instantiate(outsideWall[Random.Range(0, outsideWall.Length)], new Vector3(columns - 5, rows - 1, 0f), Quaternion.identity);
        Instantiate(outsideWall[Random.Range(0, outsideWall.Length)], new Vector3(columns - 1, rows - 3, 0f), Quaternion.identity);


        switch (nowStageName)
        {
            case "stage1":
                LayoutObjectAtRandom(wallStage1, wallCount.minimum, wallCount.maximum);
                LayoutSingleObjectAtRandom(singleBWall, bWallcount.minimum, bWallcount.maximum);
                break;
            case "stage2":
                LayoutObjectAtRandom(wallStage2, wallCount.minimum, wallCount.maximum);
                LayoutSingleObjectAtRandom(singleBWall, bWallcount.minimum, bWallcount.maximum);
                break;
            case "stage3":
                LayoutObjectAtRandom(wallStage3, wallCount.minimum, wallCount.maximum);
                LayoutSingleObjectAtRandom(singleBWall, bWallcount.minimum, bWallcount.maximum);
                break;
            case "stage4":
                LayoutObjectAtRandom(wallStage1, wallCount.minimum, wallCount.maximum);
                LayoutSingleObjectAtRandom(singleBWall, bWallcount.minimum, bWallcount.maximum);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Parses text whose first line holds width and length separated by commas, followed by one
    /// line per map row of comma-separated cells. Blank lines are dropped by the split. A null
    /// asset only logs a warning and leaves the previous map data in place.
    /// </summary>
    private void LoadFromAsset(TextAsset asset)
    {
        if (asset != null)
        {
            string source = asset.text;
            System.StringSplitOptions option = System.StringSplitOptions.RemoveEmptyEntries;
            string[] lines = source.Split(new[] { '\r', '\n' }, option);
            char[] separator = new[] { ',' };
            // A header of "5,7" gives width 5 and length 7, with 7 row lines expected after it.
            string[] whdArray = lines[0].Split(separator, option);

            m_mapData.width = int.Parse(whdArray[0]);
            m_mapData.length = int.Parse(whdArray[1]);
            m_mapData.data = new char[m_mapData.length, m_mapData.width];
            for (int l = 0; l < m_mapData.length; l++)
            {
                // A file with fewer rows than stated stops at the first row it lacks and leaves the
                // rest as '\0', which places nothing.
                if (lines.Length <= m_mapData.length - l) { break; }
                string[] rowCells = lines[m_mapData.length - l].Split(separator, option);
                for (int w = 0; w < m_mapData.width; w++)
                {
                    if (rowCells.Length <= w) { break; }
                    // Only the first character of each cell counts. The split removes empty cells,
                    // so they shift the following cells left rather than leaving a gap.
                    m_mapData.data[l, w] = rowCells[w][0];
                }
            }
        }
        else
        {
            Debug.LogWarning("Map data asset is null");
        }
    }

    /// <summary>
    /// Spawns the stage's tile grid prefab once per board build at a fixed position; it is not
    /// parented to boardHolder.
    /// </summary>
    void CreateTileGrid()
    {

        Vector3 tileGridPos = new Vector3(-0.5f, 7.5f, 0f);

        Instantiate(stageTileGrid[stageGridNum], tileGridPos, Quaternion.identity);
    }
    // Update is called once per frame
    void Update () {

    }


}
