/*
 * Builds an endlessly climbing level out of fixed layouts. Start measures the camera into a cell
 * grid and fills a table of 75 preset layouts. It then lays one preset below the top of the view,
 * attaches the player objects to a platform in that preset, and calls Spawn. Spawn picks a preset
 * according to elapsed time, swaps platforms for variants as time grows, rolls bonuses and coins
 * for each occupied cell, and places a spawn trigger. Update advances the clock and score, writes
 * them to UI text, and drops a pre-warned rock on a timer, while the trigger callbacks destroy
 * tagged objects that leave this collider and chain new background copies.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelsScript : MonoBehaviour
{
    /// <summary>
    /// Platform prefabs assigned in the inspector. Six of them, plus baran and cave, make up
    /// objects_mass in Start, and the Prefubs table picks from that array. rock is not in that
    /// array and is spawned only by the timer in Update.
    /// </summary>
    public GameObject small_square;
    public GameObject big_square;
    public GameObject rectangular;
    public GameObject small_dotted_square;
    public GameObject big_dotted_square;
    public GameObject dotted_rectangular;
    public GameObject baran;
    public GameObject rock;
    public GameObject cave;
    /// <summary>
    /// A copy of spawn_check_obj is placed once in Start at (0, -5h). A new copy of
    /// spawn_trigger_obj is placed at the end of every Spawn call, at (0, 11h).
    /// </summary>
    public GameObject spawn_check_obj;
    public GameObject spawn_trigger_obj;
    /// <summary>
    /// Shown at the column chosen for the next rock, one second before the rock itself appears in
    /// Update.
    /// </summary>
    public GameObject warning_001;

    /// <summary>
    /// Bonus prefabs. Spawn rolls each occupied cell for them with 1-in-100 odds per type, and a
    /// per-type flag blocks repeats for a few Spawn calls.
    /// </summary>
    public GameObject bonus_clutch;
    public GameObject bonus_power;
    public GameObject bonus_shield;

    public GameObject coin;


    /// <summary>
    /// camera_height and camera_width are the visible world size of the main camera. h and w are
    /// one grid row (a 22nd of the height) and one grid column (a 12th of the width), and every
    /// spawn position in this class is a multiple of them.
    /// </summary>
    float camera_height;
    float camera_width;
    float h;
    float w;
    /// <summary>
    /// Seconds since Start, accumulated in Update. Spawn truncates it to whole seconds and compares
    /// it with multiples of shag to choose the difficulty phase.
    /// </summary>
    float score_timer;
    /// <summary>
    /// Grid_Mass[i, j] holds the world position of column i (0 to 10) and row j (0 to 14) of one
    /// spawn chunk. Prefubs uses the same two indexes.
    /// </summary>
    Vector2[,] Grid_Mass;
    /// <summary>
    /// objects_mass is indexed by a Prefubs value minus one, so the order of its elements is the
    /// mapping from table codes to prefabs.
    /// </summary>
    GameObject[] objects_mass;
    /// <summary>
    /// Prefubs[preset, column, row] holds 0 for an empty cell. Any other value is a 1-based index
    /// into objects_mass, so 3 means objects_mass[2], the rectangular prefab.
    /// </summary>
    byte[,,] Prefubs;

    /// <summary>
    /// background is re-spawned by OnTriggerEnter2D when a "Background(Clone)" enters this object's
    /// trigger.
    /// </summary>
    public GameObject background;
    /// <summary>
    /// gameinfo_text shows the coin total, and player_heigh_text shows the score in metres; both
    /// are rewritten every frame in Update.
    /// </summary>
    public Text gameinfo_text;
    public Text player_heigh_text;

    /// <summary>
    /// Player pieces that Start moves onto the first suitable platform of the opening layout.
    /// obj_two needs a FixedJoint2D, because Start links that joint to the platform's Rigidbody2D.
    /// </summary>
    public GameObject obj_one;
    public GameObject obj_two;
    public GameObject obj_chain;

    /// <summary>
    /// Becomes true once the player pieces have been placed. Start uses it so that only the first
    /// qualifying cell is used.
    /// </summary>
    bool playerspawn = false;

    /// <summary>
    /// The steps run in this order: load data, create GameInfo, measure the grid, build the preset
    /// table, lay the opening preset, then call Spawn. Spawn reads Grid_Mass, objects_mass and
    /// Prefubs, so it cannot run before they are filled here.
    /// </summary>
    private void Start()
    {
        // SaveLoad.Load runs before GameInfo.current is replaced with a new instance. Both happen
        // before the first Update, which reads GameInfo.current every frame.
        SaveLoad.Load();
        GameInfo.current = new GameInfo();

        Camera main_cam = Camera.main;
        // orthographicSize is half the visible height, so doubling it gives the full height. For
        // example, a size of 5.5 with aspect 0.5625 gives a height of 11 and a width of 6.1875, so
        // h = 0.5 and w ≈ 0.516. Half the view height is then 11h.
        camera_height = 2.0f * main_cam.orthographicSize;
        camera_width = camera_height * main_cam.aspect;
        h = camera_height / 22;
        w = camera_width / 12;

        // Placed once at 5 rows below y = 0, under the opening layout.
        Instantiate(spawn_check_obj, new Vector2(0, -5 * h), Quaternion.identity);


        objects_mass = new GameObject[] { small_square, big_square, rectangular, small_dotted_square, big_dotted_square, dotted_rectangular, baran, cave };
        // 11 columns by 15 rows. Column 5 is the horizontal centre, and the rows start one cell
        // above 11h.
        Grid_Mass = new Vector2[11, 15];

        // There are 75 presets, numbered 0 to 74. The ranges Spawn picks from (0–24, 50–64 and
        // 0–74) must stay within this first dimension.
        Prefubs = new byte[75, 11, 15];

        // x = (i − 5)·w runs from −5w to +5w, which keeps every column inside the 12-column view
        // width. y = 11h + (j + 1)·h runs from 12h for j = 0 to 26h for j = 14. With h = 0.5, cell
        // (5, 0) is at (0, 6) and cell (10, 14) is at (2.5w, 13).
        for (int i = 0; i < 11; i++)
            for (int j = 0; j < 15; j++)
                Grid_Mass[i, j] = new Vector2((i - 5) * w, (11 * h + (j + 1) * h));
#region PREFUBS
        // Each statement writes one occupied cell as [preset, column, row] = objects_mass index +
        // 1. Presets 0 to 24 use only the values 1, 2 and 3. Later presets add 4, 5 and 6 (the
        // dotted variants), and presets from 50 on also use 8, which maps to cave. Spawn only
        // picks presets 25–49 and 65–74 in its final phase, so those layouts appear later in a
        // run.
        Prefubs[0, 5, 14] = 3; //1
        Prefubs[0, 9, 14] = 3; //1
        Prefubs[0, 1, 12] = 3; //1
        Prefubs[0, 5, 9] = 2; //2
        Prefubs[0, 9, 9] = 2; //2
        Prefubs[0, 1, 5] = 2; //2
        Prefubs[0, 9, 5] = 2; //2
        Prefubs[0, 1, 0] = 3; //1
        Prefubs[0, 5, 0] = 3; //1
        Prefubs[0, 9, 0] = 3; //1
        Prefubs[1, 5, 14] = 3; //1
        Prefubs[1, 1, 14] = 3; //1
        Prefubs[1, 9, 12] = 3; //1
        Prefubs[1, 5, 9] = 2; //2
        Prefubs[1, 1, 9] = 2; //2
        Prefubs[1, 1, 5] = 2; //2
        Prefubs[1, 9, 5] = 2; //2
        Prefubs[1, 1, 0] = 3; //1
        Prefubs[1, 5, 0] = 3; //1
        Prefubs[1, 9, 0] = 3; //1
        Prefubs[2, 5, 13] = 2; //2
        Prefubs[2, 5, 10] = 3; //1
        Prefubs[2, 10, 10] = 3; //1
        Prefubs[2, 1, 8] = 3; //1
        Prefubs[2, 5, 5] = 2; //2
        Prefubs[2, 1, 0] = 3; //1
        Prefubs[2, 5, 0] = 3; //1
        Prefubs[2, 9, 0] = 3; //1
        Prefubs[3, 1, 14] = 3; //1
        Prefubs[3, 9, 14] = 3; //1
        Prefubs[3, 5, 10] = 3; //1
        Prefubs[3, 0, 8] = 1; //4
        Prefubs[3, 10, 8] = 1; //4
        Prefubs[3, 5, 5] = 2; //2
        Prefubs[3, 3, 2] = 3; //1
        Prefubs[3, 7, 2] = 3; //1
        Prefubs[4, 1, 13] = 2; //2
        Prefubs[4, 9, 13] = 2; //2
        Prefubs[4, 5, 9] = 2; //2
        Prefubs[4, 9, 6] = 3; //1
        Prefubs[4, 3, 2] = 3; //1
        Prefubs[4, 7, 2] = 3; //1
        Prefubs[5, 1, 13] = 2; //2
        Prefubs[5, 5, 13] = 3; //1
        Prefubs[5, 9, 13] = 2; //2
        Prefubs[5, 5, 10] = 3; //1
        Prefubs[5, 9, 8] = 3; //1
        Prefubs[5, 5, 6] = 3; //1
        Prefubs[5, 1, 4] = 3; //1
        Prefubs[5, 9, 4] = 3; //1
        Prefubs[5, 3, 2] = 3; //1
        Prefubs[5, 7, 2] = 3; //1
        Prefubs[6, 0, 14] = 1; //4
        Prefubs[6, 5, 14] = 3; //1
        Prefubs[6, 10, 14] = 1; //4
        Prefubs[6, 0, 10] = 1; //4
        Prefubs[6, 4, 10] = 1; //4
        Prefubs[6, 8, 10] = 1; //4
        Prefubs[6, 5, 6] = 3; //1
        Prefubs[6, 0, 2] = 1; //4
        Prefubs[6, 4, 2] = 1; //4
        Prefubs[6, 8, 2] = 1; //4
        Prefubs[7, 0, 14] = 1; //4
        Prefubs[7, 5, 14] = 3; //1
        Prefubs[7, 10, 14] = 1; //4
        Prefubs[7, 5, 9] = 2; //2
        Prefubs[7, 1, 6] = 3; //1
        Prefubs[7, 9, 6] = 3; //1
        Prefubs[7, 0, 2] = 1; //4
        Prefubs[7, 4, 2] = 1; //4
        Prefubs[7, 8, 2] = 1; //4
        Prefubs[8, 0, 14] = 1; //4
        Prefubs[8, 4, 14] = 1; //4
        Prefubs[8, 8, 14] = 1; //4
        Prefubs[8, 5, 12] = 3; //1
        Prefubs[8, 9, 10] = 3; //1
        Prefubs[8, 5, 6] = 3; //1
        Prefubs[8, 9, 6] = 3; //1
        Prefubs[8, 1, 4] = 3; //1
        Prefubs[8, 0, 2] = 1; //4
        Prefubs[8, 4, 2] = 1; //4
        Prefubs[8, 8, 2] = 1; //4
        Prefubs[9, 1, 14] = 3; //1
        Prefubs[9, 4, 14] = 1; //4
        Prefubs[9, 9, 14] = 3; //1
        Prefubs[9, 0, 10] = 1; //4
        Prefubs[9, 4, 10] = 1; //4
        Prefubs[9, 8, 10] = 1; //4
        Prefubs[9, 2, 6] = 1; //4
        Prefubs[9, 6, 6] = 1; //4
        Prefubs[9, 10, 6] = 1; //4
        Prefubs[9, 0, 2] = 1; //4
        Prefubs[9, 4, 2] = 1; //4
        Prefubs[9, 8, 2] = 1; //4
        Prefubs[10, 5, 14] = 3; //1
        Prefubs[10, 9, 14] = 3; //1
        Prefubs[10, 1, 12] = 3; //1
        Prefubs[10, 5, 9] = 2; //2
        Prefubs[10, 9, 5] = 2; //2
        Prefubs[10, 5, 1] = 2; //2
        Prefubs[11, 1, 14] = 3; //1
        Prefubs[11, 6, 12] = 1; //4
        Prefubs[11, 10, 10] = 1; //4
        Prefubs[11, 3, 6] = 3; //1
        Prefubs[11, 7, 6] = 3; //1
        Prefubs[11, 5, 1] = 2; //2
        Prefubs[12, 2, 14] = 1; //4
        Prefubs[12, 6, 14] = 1; //4
        Prefubs[12, 10, 14] = 1; //4
        Prefubs[12, 5, 12] = 3; //1
        Prefubs[12, 2, 10] = 1; //4
        Prefubs[12, 8, 10] = 1; //4
        Prefubs[12, 5, 8] = 3; //1
        Prefubs[12, 1, 6] = 3; //1
        Prefubs[12, 9, 6] = 3; //1
        Prefubs[12, 5, 1] = 2; //2
        Prefubs[13, 3, 14] = 3; //1
        Prefubs[13, 7, 14] = 3; //1
        Prefubs[13, 2, 12] = 1; //4
        Prefubs[13, 10, 12] = 1; //4
        Prefubs[13, 0, 10] = 1; //4
        Prefubs[13, 8, 10] = 1; //4
        Prefubs[13, 2, 8] = 1; //4
        Prefubs[13, 10, 8] = 1; //4
        Prefubs[13, 4, 6] = 1; //4
        Prefubs[13, 8, 6] = 1; //4
        Prefubs[13, 5, 1] = 2; //2
        Prefubs[14, 3, 14] = 3; //1
        Prefubs[14, 7, 14] = 3; //1
        Prefubs[14, 5, 10] = 3; //1
        Prefubs[14, 0, 8] = 1; //4
        Prefubs[14, 10, 8] = 1; //4
        Prefubs[14, 5, 6] = 3; //1
        Prefubs[14, 2, 4] = 1; //4
        Prefubs[14, 8, 4] = 1; //4
        Prefubs[14, 5, 1] = 2; //2
        Prefubs[15, 1, 14] = 3; //1
        Prefubs[15, 5, 14] = 3; //1
        Prefubs[15, 9, 14] = 3; //1
        Prefubs[15, 5, 9] = 2; //2
        Prefubs[15, 2, 6] = 1; //4
        Prefubs[15, 2, 8] = 1; //4
        Prefubs[15, 0, 2] = 1; //4
        Prefubs[15, 5, 2] = 3; //1
        Prefubs[15, 10, 2] = 1; //4
        Prefubs[16, 3, 14] = 3; //1
        Prefubs[16, 7, 14] = 3; //1
        Prefubs[16, 0, 12] = 1; //4
        Prefubs[16, 10, 12] = 1; //4
        Prefubs[16, 2, 10] = 1; //4
        Prefubs[16, 6, 10] = 1; //4
        Prefubs[16, 0, 6] = 1; //4
        Prefubs[16, 4, 6] = 1; //4
        Prefubs[16, 10, 6] = 1; //4
        Prefubs[16, 6, 4] = 1; //4
        Prefubs[16, 0, 2] = 1; //4
        Prefubs[16, 4, 2] = 1; //4
        Prefubs[16, 8, 2] = 1; //4
        Prefubs[17, 3, 14] = 3; //1
        Prefubs[17, 7, 14] = 3; //1
        Prefubs[17, 0, 12] = 1; //4
        Prefubs[17, 10, 12] = 1; //4
        Prefubs[17, 3, 10] = 3; //1
        Prefubs[17, 7, 10] = 3; //1
        Prefubs[17, 2, 8] = 1; //4
        Prefubs[17, 8, 8] = 1; //4
        Prefubs[17, 5, 6] = 3; //1
        Prefubs[17, 1, 2] = 3; //1
        Prefubs[17, 5, 2] = 3; //1
        Prefubs[17, 9, 2] = 3; //1
        Prefubs[18, 1, 14] = 3; //1
        Prefubs[18, 5, 14] = 3; //1
        Prefubs[18, 9, 14] = 3; //1
        Prefubs[18, 8, 12] = 1; //4
        Prefubs[18, 2, 10] = 1; //4
        Prefubs[18, 8, 8] = 1; //4
        Prefubs[18, 4, 6] = 1; //4
        Prefubs[18, 1, 2] = 3; //1
        Prefubs[18, 5, 2] = 3; //1
        Prefubs[18, 9, 2] = 3; //1
        Prefubs[19, 1, 14] = 3; //1
        Prefubs[19, 5, 14] = 3; //1
        Prefubs[19, 9, 14] = 3; //1
        Prefubs[19, 2, 12] = 1; //4
        Prefubs[19, 6, 10] = 1; //4
        Prefubs[19, 2, 8] = 1; //4
        Prefubs[19, 10, 8] = 1; //4
        Prefubs[19, 5, 5] = 2; //2
        Prefubs[19, 0, 2] = 1; //4
        Prefubs[19, 4, 2] = 1; //4
        Prefubs[19, 8, 2] = 1; //4
        Prefubs[20, 1, 13] = 2; //2
        Prefubs[20, 9, 13] = 2; //2
        Prefubs[20, 5, 9] = 2; //2
        Prefubs[20, 1, 5] = 2; //2
        Prefubs[20, 9, 5] = 2; //2
        Prefubs[20, 5, 1] = 2; //2
        Prefubs[21, 1, 14] = 3; //1
        Prefubs[21, 5, 14] = 3; //1
        Prefubs[21, 2, 12] = 1; //4
        Prefubs[21, 10, 12] = 1; //4
        Prefubs[21, 6, 10] = 1; //4
        Prefubs[21, 2, 8] = 1; //4
        Prefubs[21, 5, 5] = 2; //2
        Prefubs[21, 1, 2] = 3; //1
        Prefubs[21, 9, 2] = 3; //1
        Prefubs[22, 1, 14] = 3; //1
        Prefubs[22, 5, 14] = 3; //1
        Prefubs[22, 9, 14] = 3; //1
        Prefubs[22, 5, 10] = 3; //1
        Prefubs[22, 0, 10] = 1; //4
        Prefubs[22, 10, 10] = 1; //4
        Prefubs[22, 3, 6] = 3; //1
        Prefubs[22, 7, 6] = 3; //1
        Prefubs[22, 1, 2] = 3; //1
        Prefubs[22, 9, 2] = 3; //1
        Prefubs[23, 1, 14] = 3; //1
        Prefubs[23, 5, 14] = 3; //1
        Prefubs[23, 9, 14] = 3; //1
        Prefubs[23, 7, 12] = 3; //1
        Prefubs[23, 1, 10] = 3; //1
        Prefubs[23, 4, 10] = 1; //4
        Prefubs[23, 9, 9] = 2; //2
        Prefubs[23, 5, 6] = 3; //1
        Prefubs[23, 1, 2] = 3; //1
        Prefubs[23, 9, 2] = 3; //1
        Prefubs[24, 1, 14] = 3; //1
        Prefubs[24, 5, 14] = 3; //1
        Prefubs[24, 9, 14] = 3; //1
        Prefubs[24, 5, 12] = 3; //1
        Prefubs[24, 2, 10] = 1; //4
        Prefubs[24, 8, 10] = 1; //4
        Prefubs[24, 2, 8] = 1; //4
        Prefubs[24, 8, 8] = 1; //4
        Prefubs[24, 6, 6] = 1; //4
        Prefubs[24, 4, 4] = 1; //4
        Prefubs[24, 1, 2] = 3; //1
        Prefubs[24, 9, 2] = 3; //1
        Prefubs[25, 1, 14] = 3; //1
        Prefubs[25, 9, 14] = 3; //1
        Prefubs[25, 7, 10] = 6; //6
        Prefubs[25, 3, 8] = 3; //1
        Prefubs[25, 6, 8] = 1; //4
        Prefubs[25, 10, 8] = 1; //4
        Prefubs[25, 9, 5] = 5; //5
        Prefubs[25, 0, 6] = 1; //4
        Prefubs[25, 1, 4] = 6; //6
        Prefubs[25, 5, 2] = 6; //6
        Prefubs[26, 2, 14] = 1; //4
        Prefubs[26, 8, 14] = 1; //4
        Prefubs[26, 5, 12] = 3; //1
        Prefubs[26, 2, 10] = 4; //4
        Prefubs[26, 8, 10] = 4; //4
        Prefubs[26, 5, 8] = 6; //6
        Prefubs[26, 1, 6] = 3; //1
        Prefubs[26, 9, 6] = 6; //6
        Prefubs[26, 5, 4] = 6; //6
        Prefubs[26, 1, 2] = 6; //6
        Prefubs[26, 8, 2] = 4; //4
        Prefubs[27, 1, 14] = 3; //1
        Prefubs[27, 5, 14] = 3; //1
        Prefubs[27, 9, 14] = 3; //1
        Prefubs[27, 5, 12] = 6; //6
        Prefubs[27, 2, 10] = 4; //4
        Prefubs[27, 8, 10] = 4; //4
        Prefubs[27, 5, 9] = 2; //2
        Prefubs[27, 0, 8] = 4; //4
        Prefubs[27, 10, 8] = 4; //4
        Prefubs[27, 2, 6] = 4; //4
        Prefubs[27, 8, 6] = 4; //4
        Prefubs[27, 5, 4] = 6; //6
        Prefubs[27, 0, 2] = 1; //4
        Prefubs[27, 8, 2] = 1; //4
        Prefubs[27, 3, 0] = 3; //1
        Prefubs[27, 10, 0] = 1; //4
        Prefubs[28, 3, 14] = 3; //1
        Prefubs[28, 7, 14] = 3; //1
        Prefubs[28, 1, 12] = 6; //6
        Prefubs[28, 5, 12] = 6; //6
        Prefubs[28, 9, 12] = 6; //6
        Prefubs[28, 3, 9] = 5; //5
        Prefubs[28, 7, 9] = 6; //6
        Prefubs[28, 0, 6] = 4; //4
        Prefubs[28, 10, 6] = 4; //4
        Prefubs[28, 3, 5] = 5; //5
        Prefubs[28, 7, 5] = 5; //5
        Prefubs[28, 1, 1] = 5; //5
        Prefubs[28, 5, 1] = 5; //5
        Prefubs[28, 9, 1] = 5; //5
        Prefubs[29, 1, 14] = 3; //1
        Prefubs[29, 5, 14] = 3; //1
        Prefubs[29, 9, 14] = 3; //1
        Prefubs[29, 3, 12] = 3; //1
        Prefubs[29, 7, 12] = 3; //1
        Prefubs[29, 0, 10] = 4; //4
        Prefubs[29, 5, 10] = 6; //6
        Prefubs[29, 10, 10] = 4; //4
        Prefubs[29, 2, 8] = 4; //4
        Prefubs[29, 8, 8] = 4; //4
        Prefubs[29, 0, 6] = 4; //4
        Prefubs[29, 5, 6] = 6; //6
        Prefubs[29, 10, 6] = 4; //4
        Prefubs[29, 2, 4] = 4; //4
        Prefubs[29, 8, 4] = 4; //4
        Prefubs[29, 5, 2] = 3; //1
        Prefubs[29, 1, 0] = 3; //1
        Prefubs[29, 9, 0] = 3; //1
        Prefubs[30, 1, 14] = 3; //1
        Prefubs[30, 5, 14] = 3; //1
        Prefubs[30, 9, 14] = 3; //1
        Prefubs[30, 4, 10] = 4; //4
        Prefubs[30, 8, 10] = 4; //4
        Prefubs[30, 1, 8] = 3; //1
        Prefubs[30, 4, 6] = 4; //4
        Prefubs[30, 8, 6] = 4; //4
        Prefubs[30, 1, 4] = 3; //1
        Prefubs[30, 5, 1] = 5; //5
        Prefubs[31, 3, 14] = 3; //1
        Prefubs[31, 7, 14] = 3; //1
        Prefubs[31, 1, 10] = 6; //6
        Prefubs[31, 4, 10] = 4; //4
        Prefubs[31, 6, 10] = 1; //4
        Prefubs[31, 9, 10] = 6; //6
        Prefubs[31, 4, 8] = 1; //4
        Prefubs[31, 2, 6] = 1; //4
        Prefubs[31, 7, 5] = 2; //2
        Prefubs[31, 3, 2] = 6; //6
        Prefubs[31, 7, 2] = 6; //6
        Prefubs[31, 10, 2] = 4; //4
        Prefubs[32, 0, 14] = 1; //4
        Prefubs[32, 5, 14] = 3; //1
        Prefubs[32, 10, 14] = 1; //4
        Prefubs[32, 2, 12] = 1; //4
        Prefubs[32, 8, 12] = 1; //4
        Prefubs[32, 0, 10] = 1; //4
        Prefubs[32, 5, 10] = 6; //6
        Prefubs[32, 10, 10] = 1; //4
        Prefubs[32, 2, 8] = 4; //4
        Prefubs[32, 8, 8] = 4; //4
        Prefubs[32, 5, 5] = 5; //5
        Prefubs[32, 0, 6] = 1; //4
        Prefubs[32, 10, 6] = 1; //4
        Prefubs[32, 1, 2] = 3; //1
        Prefubs[32, 9, 2] = 3; //1
        Prefubs[33, 1, 14] = 3; //1
        Prefubs[33, 5, 14] = 3; //1
        Prefubs[33, 9, 14] = 3; //1
        Prefubs[33, 0, 10] = 4; //4
        Prefubs[33, 4, 10] = 4; //4
        Prefubs[33, 8, 10] = 4; //4
        Prefubs[33, 3, 6] = 6; //6
        Prefubs[33, 7, 6] = 6; //6
        Prefubs[33, 0, 4] = 1; //4
        Prefubs[33, 8, 4] = 1; //4
        Prefubs[33, 2, 2] = 1; //4
        Prefubs[33, 6, 2] = 1; //4
        Prefubs[33, 10, 2] = 1; //4
        Prefubs[34, 3, 14] = 3; //1
        Prefubs[34, 6, 14] = 1; //4
        Prefubs[34, 10, 14] = 1; //4
        Prefubs[34, 0, 12] = 1; //4
        Prefubs[34, 7, 10] = 6; //6
        Prefubs[34, 10, 10] = 4; //4
        Prefubs[34, 3, 8] = 3; //1
        Prefubs[34, 6, 6] = 4; //4
        Prefubs[34, 2, 4] = 4; //4
        Prefubs[34, 9, 4] = 6; //6
        Prefubs[34, 5, 1] = 2; //2
        Prefubs[35, 0, 14] = 1; //4
        Prefubs[35, 5, 14] = 3; //1
        Prefubs[35, 10, 14] = 1; //4
        Prefubs[35, 2, 12] = 4; //4
        Prefubs[35, 8, 12] = 4; //4
        Prefubs[35, 5, 9] = 2; //2
        Prefubs[35, 1, 5] = 5; //5
        Prefubs[35, 9, 5] = 5; //5
        Prefubs[35, 5, 1] = 3; //1
        Prefubs[36, 0, 14] = 1; //4
        Prefubs[36, 5, 14] = 3; //1
        Prefubs[36, 10, 14] = 1; //4
        Prefubs[36, 5, 12] = 6; //6
        Prefubs[36, 2, 10] = 4; //4
        Prefubs[36, 4, 8] = 4; //4
        Prefubs[36, 9, 8] = 3; //1
        Prefubs[36, 5, 6] = 3; //1
        Prefubs[36, 2, 4] = 4; //4
        Prefubs[36, 8, 2] = 1; //4
        Prefubs[36, 0, 0] = 1; //4
        Prefubs[36, 4, 0] = 4; //4
        Prefubs[37, 0, 14] = 1; //4
        Prefubs[37, 10, 14] = 1; //4
        Prefubs[37, 5, 13] = 2; //2
        Prefubs[37, 2, 10] = 4; //4
        Prefubs[37, 8, 10] = 4; //4
        Prefubs[37, 2, 8] = 1; //4
        Prefubs[37, 5, 8] = 3; //1
        Prefubs[37, 8, 8] = 4; //4
        Prefubs[37, 0, 6] = 4; //4
        Prefubs[37, 10, 6] = 4; //4
        Prefubs[37, 3, 4] = 3; //1
        Prefubs[37, 7, 4] = 3; //1
        Prefubs[37, 0, 2] = 4; //4
        Prefubs[37, 5, 2] = 6; //6
        Prefubs[37, 10, 2] = 4; //4
        Prefubs[37, 5, 0] = 3; //1
        Prefubs[38, 3, 14] = 6; //6
        Prefubs[38, 7, 14] = 6; //6
        Prefubs[38, 0, 12] = 1; //4
        Prefubs[38, 10, 12] = 1; //4
        Prefubs[38, 2, 10] = 1; //4
        Prefubs[38, 5, 10] = 6; //6
        Prefubs[38, 8, 10] = 1; //4
        Prefubs[38, 1, 8] = 6; //6
        Prefubs[38, 5, 8] = 3; //1
        Prefubs[38, 9, 8] = 6; //6
        Prefubs[38, 5, 6] = 6; //6
        Prefubs[38, 5, 4] = 3; //1
        Prefubs[38, 0, 4] = 1; //4
        Prefubs[38, 10, 4] = 1; //4
        Prefubs[38, 5, 2] = 6; //6
        Prefubs[38, 1, 0] = 6; //6
        Prefubs[38, 9, 0] = 6; //6
        Prefubs[39, 0, 14] = 4; //4
        Prefubs[39, 3, 14] = 3; //1
        Prefubs[39, 7, 14] = 6; //6
        Prefubs[39, 10, 14] = 4; //4
        Prefubs[39, 3, 12] = 3; //1
        Prefubs[39, 7, 12] = 3; //1
        Prefubs[39, 0, 10] = 1; //4
        Prefubs[39, 10, 10] = 1; //4
        Prefubs[39, 5, 9] = 5; //5
        Prefubs[39, 3, 6] = 3; //1
        Prefubs[39, 7, 6] = 3; //1
        Prefubs[39, 1, 4] = 6; //6
        Prefubs[39, 9, 4] = 6; //6
        Prefubs[39, 5, 1] = 5; //5
        Prefubs[40, 0, 14] = 4; //4
        Prefubs[40, 4, 14] = 4; //4
        Prefubs[40, 6, 14] = 1; //4
        Prefubs[40, 8, 14] = 4; //4
        Prefubs[40, 6, 12] = 4; //4
        Prefubs[40, 10, 12] = 4; //4
        Prefubs[40, 2, 10] = 4; //4
        Prefubs[40, 4, 10] = 1; //4
        Prefubs[40, 0, 8] = 4; //4
        Prefubs[40, 8, 8] = 4; //4
        Prefubs[40, 4, 6] = 4; //4
        Prefubs[40, 6, 6] = 1; //4
        Prefubs[40, 2, 4] = 4; //4
        Prefubs[40, 8, 4] = 4; //4
        Prefubs[40, 1, 2] = 3; //1
        Prefubs[40, 5, 2] = 3; //1
        Prefubs[40, 9, 2] = 3; //1
        Prefubs[41, 1, 14] = 3; //1
        Prefubs[41, 9, 14] = 3; //1
        Prefubs[41, 5, 12] = 3; //1
        Prefubs[41, 0, 10] = 4; //4
        Prefubs[41, 10, 10] = 4; //4
        Prefubs[41, 3, 8] = 3; //1
        Prefubs[41, 7, 8] = 3; //1
        Prefubs[41, 0, 6] = 4; //4
        Prefubs[41, 5, 6] = 6; //6
        Prefubs[41, 10, 6] = 4; //4
        Prefubs[41, 0, 2] = 1; //4
        Prefubs[41, 4, 2] = 1; //4
        Prefubs[41, 8, 2] = 1; //4
        Prefubs[42, 1, 14] = 3; //1
        Prefubs[42, 5, 14] = 3; //1
        Prefubs[42, 9, 14] = 3; //1
        Prefubs[42, 5, 12] = 6; //6
        Prefubs[42, 1, 10] = 6; //6
        Prefubs[42, 5, 10] = 6; //6
        Prefubs[42, 9, 10] = 3; //1
        Prefubs[42, 1, 8] = 3; //1
        Prefubs[42, 4, 6] = 4; //4
        Prefubs[42, 8, 6] = 4; //4
        Prefubs[42, 2, 4] = 4; //4
        Prefubs[42, 8, 4] = 1; //4
        Prefubs[42, 4, 2] = 1; //4
        Prefubs[42, 0, 0] = 1; //4
        Prefubs[42, 4, 0] = 1; //4
        Prefubs[42, 8, 0] = 1; //4
        Prefubs[43, 3, 14] = 3; //1
        Prefubs[43, 7, 14] = 3; //1
        Prefubs[43, 4, 12] = 4; //4
        Prefubs[43, 8, 12] = 4; //4
        Prefubs[43, 2, 10] = 1; //4
        Prefubs[43, 10, 10] = 1; //4
        Prefubs[43, 2, 8] = 4; //4
        Prefubs[43, 6, 8] = 4; //4
        Prefubs[43, 4, 6] = 1; //4
        Prefubs[43, 8, 6] = 4; //4
        Prefubs[43, 0, 4] = 1; //4
        Prefubs[43, 10, 4] = 1; //4
        Prefubs[43, 10, 2] = 1; //4
        Prefubs[43, 5, 1] = 5; //5
        Prefubs[43, 0, 0] = 4; //4
        Prefubs[43, 10, 0] = 4; //4
        Prefubs[44, 1, 14] = 3; //1
        Prefubs[44, 4, 14] = 1; //4
        Prefubs[44, 7, 13] = 5; //5
        Prefubs[44, 1, 10] = 6; //6
        Prefubs[44, 10, 10] = 1; //4
        Prefubs[44, 7, 8] = 6; //6
        Prefubs[44, 4, 6] = 4; //4
        Prefubs[44, 7, 6] = 3; //1
        Prefubs[44, 10, 6] = 4; //4
        Prefubs[44, 2, 4] = 4; //4
        Prefubs[44, 0, 2] = 1; //4
        Prefubs[44, 4, 2] = 4; //4
        Prefubs[44, 6, 4] = 1; //4
        Prefubs[44, 4, 0] = 1; //4
        Prefubs[44, 6, 0] = 4; //4
        Prefubs[44, 10, 0] = 1; //4
        Prefubs[45, 3, 14] = 6; //6
        Prefubs[45, 7, 14] = 6; //6
        Prefubs[45, 1, 12] = 6; //6
        Prefubs[45, 10, 12] = 1; //4
        Prefubs[45, 4, 10] = 1; //4
        Prefubs[45, 0, 8] = 1; //4
        Prefubs[45, 5, 8] = 6; //6
        Prefubs[45, 8, 6] = 4; //4
        Prefubs[45, 5, 4] = 3; //1
        Prefubs[45, 1, 2] = 6; //6
        Prefubs[45, 10, 2] = 4; //4
        Prefubs[45, 5, 0] = 3; //1
        Prefubs[46, 0, 14] = 1; //4
        Prefubs[46, 5, 14] = 3; //1
        Prefubs[46, 10, 14] = 1; //4
        Prefubs[46, 3, 12] = 6; //6
        Prefubs[46, 4, 10] = 1; //4
        Prefubs[46, 7, 10] = 6; //6
        Prefubs[46, 3, 8] = 6; //6
        Prefubs[46, 0, 6] = 1; //4
        Prefubs[46, 4, 6] = 1; //4
        Prefubs[46, 8, 6] = 4; //4
        Prefubs[46, 2, 4] = 4; //4
        Prefubs[46, 0, 2] = 1; //4
        Prefubs[46, 5, 2] = 3; //1
        Prefubs[46, 9, 2] = 3; //1
        Prefubs[46, 1, 0] = 6; //6
        Prefubs[46, 9, 0] = 6; //6
        Prefubs[47, 0, 14] = 1; //4
        Prefubs[47, 2, 14] = 4; //4
        Prefubs[47, 4, 14] = 1; //4
        Prefubs[47, 8, 14] = 4; //4
        Prefubs[47, 10, 14] = 1; //4
        Prefubs[47, 1, 10] = 6; //6
        Prefubs[47, 6, 10] = 1; //4
        Prefubs[47, 10, 10] = 4; //4
        Prefubs[47, 5, 8] = 6; //6
        Prefubs[47, 8, 8] = 4; //4
        Prefubs[47, 1, 6] = 3; //1
        Prefubs[47, 4, 6] = 1; //4
        Prefubs[47, 6, 6] = 4; //4
        Prefubs[47, 9, 6] = 3; //1
        Prefubs[47, 5, 4] = 6; //6
        Prefubs[47, 8, 4] = 4; //4
        Prefubs[47, 2, 2] = 1; //4
        Prefubs[47, 6, 2] = 1; //4
        Prefubs[47, 10, 2] = 1; //4
        Prefubs[47, 1, 0] = 3; //1
        Prefubs[47, 9, 0] = 3; //1
        Prefubs[48, 0, 14] = 4; //4
        Prefubs[48, 3, 14] = 3; //1
        Prefubs[48, 8, 14] = 1; //4
        Prefubs[48, 10, 14] = 4; //4
        Prefubs[48, 6, 12] = 4; //4
        Prefubs[48, 2, 10] = 4; //4
        Prefubs[48, 6, 10] = 1; //4
        Prefubs[48, 8, 10] = 4; //4
        Prefubs[48, 0, 8] = 4; //4
        Prefubs[48, 2, 8] = 1; //4
        Prefubs[48, 4, 8] = 4; //4
        Prefubs[48, 8, 6] = 1; //4
        Prefubs[48, 0, 4] = 4; //4
        Prefubs[48, 3, 4] = 3; //1
        Prefubs[48, 7, 4] = 3; //1
        Prefubs[48, 10, 4] = 4; //4
        Prefubs[48, 2, 2] = 1; //4
        Prefubs[48, 8, 2] = 1; //4
        Prefubs[48, 5, 1] = 5; //5
        Prefubs[49, 1, 14] = 6; //6
        Prefubs[49, 4, 14] = 4; //4
        Prefubs[49, 6, 12] = 1; //4
        Prefubs[49, 10, 14] = 1; //4
        Prefubs[49, 0, 10] = 4; //4
        Prefubs[49, 8, 10] = 4; //4
        Prefubs[49, 4, 8] = 1; //4
        Prefubs[49, 10, 8] = 4; //4
        Prefubs[49, 0, 6] = 4; //4
        Prefubs[49, 8, 6] = 4; //4
        Prefubs[49, 6, 4] = 1; //4
        Prefubs[49, 4, 2] = 4; //4
        Prefubs[49, 10, 2] = 4; //4
        Prefubs[49, 0, 0] = 4; //4
        Prefubs[49, 6, 0] = 4; //4
        Prefubs[50, 3, 14] = 3; //1
        Prefubs[50, 7, 14] = 3; //1
        Prefubs[50, 2, 12] = 1; //4
        Prefubs[50, 8, 12] = 1; //4
        Prefubs[50, 6, 10] = 1; //4
        Prefubs[50, 10, 10] = 1; //4
        Prefubs[50, 4, 8] = 8; //8
        Prefubs[50, 8, 8] = 8; //8
        Prefubs[50, 4, 6] = 1; //4
        Prefubs[50, 2, 4] = 8; //8
        Prefubs[50, 8, 4] = 1; //4
        Prefubs[50, 4, 2] = 1; //4
        Prefubs[50, 8, 2] = 8; //8
        Prefubs[50, 0, 0] = 1; //4
        Prefubs[50, 4, 0] = 1; //4
        Prefubs[50, 8, 0] = 1; //4
        Prefubs[51, 1, 14] = 3; //1
        Prefubs[51, 4, 14] = 1; //4
        Prefubs[51, 10, 14] = 1; //4
        Prefubs[51, 2, 12] = 8; //8
        Prefubs[51, 7, 12] = 3; //1
        Prefubs[51, 0, 10] = 1; //4
        Prefubs[51, 6, 10] = 1; //4
        Prefubs[51, 10, 10] = 1; //4
        Prefubs[51, 3, 7] = 2; //2
        Prefubs[51, 0, 6] = 8; //8
        Prefubs[51, 6, 6] = 8; //8
        Prefubs[51, 8, 6] = 1; //4
        Prefubs[51, 6, 4] = 1; //4
        Prefubs[51, 2, 2] = 1; //4
        Prefubs[51, 4, 2] = 8; //8
        Prefubs[51, 10, 2] = 1; //4
        Prefubs[51, 0, 0] = 1; //4
        Prefubs[51, 4, 0] = 1; //4
        Prefubs[51, 8, 0] = 1; //4
        Prefubs[52, 0, 14] = 1; //4
        Prefubs[52, 7, 14] = 3; //1
        Prefubs[52, 10, 14] = 1; //4
        Prefubs[52, 3, 12] = 3; //1
        Prefubs[52, 6, 10] = 8; //8
        Prefubs[52, 4, 8] = 1; //4
        Prefubs[52, 10, 8] = 1; //4
        Prefubs[52, 2, 6] = 1; //4
        Prefubs[52, 4, 6] = 1; //4
        Prefubs[52, 6, 6] = 1; //4
        Prefubs[52, 9, 6] = 3; //1
        Prefubs[52, 2, 4] = 1; //4
        Prefubs[52, 5, 2] = 3; //1
        Prefubs[52, 1, 0] = 3; //1
        Prefubs[52, 9, 3] = 3; //1
        Prefubs[53, 1, 14] = 3; //1
        Prefubs[53, 7, 14] = 3; //1
        Prefubs[53, 10, 14] = 3; //1
        Prefubs[53, 0, 12] = 1; //4
        Prefubs[53, 2, 12] = 8; //8
        Prefubs[53, 8, 12] = 1; //4
        Prefubs[53, 4, 10] = 8; //8
        Prefubs[53, 10, 10] = 1; //4
        Prefubs[53, 0, 8] = 8; //8
        Prefubs[53, 3, 8] = 3; //1
        Prefubs[53, 7, 8] = 3; //1
        Prefubs[53, 10, 8] = 1; //4
        Prefubs[53, 4, 6] = 8; //8
        Prefubs[53, 8, 6] = 8; //8
        Prefubs[53, 0, 4] = 8; //8
        Prefubs[53, 3, 4] = 3; //1
        Prefubs[53, 6, 4] = 1; //4
        Prefubs[53, 4, 2] = 1; //4
        Prefubs[53, 6, 2] = 8; //8
        Prefubs[53, 9, 2] = 3; //1
        Prefubs[53, 1, 0] = 3; //1
        Prefubs[54, 5, 13] = 2; //2
        Prefubs[54, 2, 10] = 1; //4
        Prefubs[54, 6, 10] = 8; //8
        Prefubs[54, 8, 10] = 1; //4
        Prefubs[54, 0, 8] = 1; //4
        Prefubs[54, 10, 8] = 1; //4
        Prefubs[54, 4, 6] = 1; //4
        Prefubs[54, 6, 6] = 8; //8
        Prefubs[54, 2, 4] = 8; //8
        Prefubs[54, 5, 4] = 3; //1
        Prefubs[54, 9, 4] = 3; //1
        Prefubs[54, 6, 2] = 8; //8
        Prefubs[54, 1, 1] = 2; //2
        Prefubs[54, 9, 1] = 2; //2
        Prefubs[55, 0, 14] = 1; //4
        Prefubs[55, 4, 14] = 1; //4
        Prefubs[55, 10, 14] = 1; //4
        Prefubs[55, 2, 12] = 1; //4
        Prefubs[55, 6, 12] = 1; //4
        Prefubs[55, 10, 12] = 1; //4
        Prefubs[55, 0, 10] = 1; //4
        Prefubs[55, 4, 10] = 8; //8
        Prefubs[55, 6, 10] = 1; //4
        Prefubs[55, 8, 10] = 8; //8
        Prefubs[55, 9, 8] = 3; //1
        Prefubs[55, 3, 7] = 2; //2
        Prefubs[55, 6, 6] = 8; //8
        Prefubs[55, 4, 4] = 8; //8
        Prefubs[55, 8, 4] = 1; //4
        Prefubs[55, 2, 2] = 1; //4
        Prefubs[55, 6, 2] = 1; //4
        Prefubs[55, 0, 0] = 1; //4
        Prefubs[55, 6, 0] = 1; //4
        Prefubs[55, 10, 0] = 1; //4
        Prefubs[56, 3, 14] = 3; //1
        Prefubs[56, 7, 14] = 3; //1
        Prefubs[56, 10, 12] = 8; //8
        Prefubs[56, 1, 9] = 2; //2
        Prefubs[56, 7, 9] = 2; //2
        Prefubs[56, 4, 6] = 8; //8
        Prefubs[56, 2, 4] = 1; //4
        Prefubs[56, 9, 4] = 3; //1
        Prefubs[56, 2, 2] = 1; //4
        Prefubs[56, 4, 2] = 8; //8
        Prefubs[56, 6, 2] = 1; //4
        Prefubs[56, 0, 0] = 1; //4
        Prefubs[56, 4, 0] = 1; //4
        Prefubs[56, 8, 0] = 1; //4
        Prefubs[57, 0, 14] = 1; //4
        Prefubs[57, 5, 14] = 3; //1
        Prefubs[57, 10, 14] = 1; //4
        Prefubs[57, 2, 12] = 1; //4
        Prefubs[57, 8, 12] = 1; //4
        Prefubs[57, 2, 10] = 8; //8
        Prefubs[57, 5, 10] = 3; //1
        Prefubs[57, 8, 10] = 1; //4
        Prefubs[57, 2, 8] = 1; //4
        Prefubs[57, 6, 8] = 1; //4
        Prefubs[57, 6, 6] = 8; //8
        Prefubs[57, 8, 6] = 1; //4
        Prefubs[57, 2, 4] = 1; //4
        Prefubs[57, 6, 4] = 8; //8
        Prefubs[57, 1, 2] = 3; //1
        Prefubs[57, 4, 2] = 8; //8
        Prefubs[57, 6, 2] = 1; //4
        Prefubs[57, 4, 0] = 1; //4
        Prefubs[57, 9, 0] = 3; //1
        Prefubs[58, 0, 14] = 1; //4
        Prefubs[58, 10, 14] = 1; //4
        Prefubs[58, 5, 13] = 2; //2
        Prefubs[58, 2, 10] = 1; //4
        Prefubs[58, 4, 10] = 8; //8
        Prefubs[58, 8, 10] = 1; //4
        Prefubs[58, 3, 8] = 3; //1
        Prefubs[58, 6, 8] = 8; //8
        Prefubs[58, 0, 6] = 1; //4
        Prefubs[58, 2, 6] = 8; //8
        Prefubs[58, 8, 6] = 8; //8
        Prefubs[58, 10, 6] = 1; //4
        Prefubs[58, 5, 3] = 2; //2
        Prefubs[58, 0, 2] = 1; //4
        Prefubs[58, 2, 2] = 8; //8
        Prefubs[58, 10, 2] = 1; //4
        Prefubs[58, 1, 0] = 3; //1
        Prefubs[58, 4, 0] = 1; //4
        Prefubs[58, 9, 0] = 3; //1
        Prefubs[59, 5, 14] = 3; //1
        Prefubs[59, 9, 14] = 3; //1
        Prefubs[59, 1, 11] = 2; //2
        Prefubs[59, 9, 9] = 2; //2
        Prefubs[59, 1, 8] = 3; //1
        Prefubs[59, 4, 6] = 1; //4
        Prefubs[59, 6, 6] = 8; //8
        Prefubs[59, 10, 6] = 1; //4
        Prefubs[59, 0, 4] = 1; //4
        Prefubs[59, 2, 4] = 8; //8
        Prefubs[59, 4, 4] = 1; //4
        Prefubs[59, 10, 4] = 1; //4
        Prefubs[59, 2, 2] = 1; //4
        Prefubs[59, 6, 2] = 8; //8
        Prefubs[59, 9, 2] = 3; //1
        Prefubs[59, 0, 0] = 1; //4
        Prefubs[59, 5, 0] = 3; //1
        Prefubs[59, 8, 0] = 1; //4
        Prefubs[60, 3, 14] = 3; //1
        Prefubs[60, 7, 14] = 3; //1
        Prefubs[60, 5, 12] = 3; //1
        Prefubs[60, 2, 10] = 1; //4
        Prefubs[60, 8, 10] = 8; //8
        Prefubs[60, 1, 8] = 3; //1
        Prefubs[60, 4, 8] = 8; //8
        Prefubs[60, 7, 8] = 3; //1
        Prefubs[60, 0, 6] = 8; //8
        Prefubs[60, 2, 6] = 1; //4
        Prefubs[60, 6, 6] = 1; //4
        Prefubs[60, 6, 4] = 8; //8
        Prefubs[60, 10, 4] = 1; //4
        Prefubs[60, 3, 3] = 2; //2
        Prefubs[60, 0, 0] = 1; //4
        Prefubs[60, 5, 0] = 3; //1
        Prefubs[60, 8, 0] = 1; //4
        Prefubs[61, 1, 14] = 3; //1
        Prefubs[61, 4, 14] = 1; //4
        Prefubs[61, 10, 14] = 1; //4
        Prefubs[61, 8, 12] = 1; //4
        Prefubs[61, 4, 10] = 1; //4
        Prefubs[61, 3, 8] = 3; //1
        Prefubs[61, 6, 8] = 8; //8
        Prefubs[61, 8, 8] = 1; //4
        Prefubs[61, 0, 6] = 8; //8
        Prefubs[61, 8, 6] = 1; //4
        Prefubs[61, 0, 4] = 1; //4
        Prefubs[61, 8, 4] = 8; //8
        Prefubs[61, 10, 4] = 1; //4
        Prefubs[61, 3, 2] = 3; //1
        Prefubs[61, 8, 2] = 1; //4
        Prefubs[61, 2, 0] = 1; //4
        Prefubs[61, 4, 0] = 8; //8
        Prefubs[61, 6, 0] = 1; //4
        Prefubs[62, 1, 14] = 3; //1
        Prefubs[62, 7, 14] = 3; //1
        Prefubs[62, 10, 14] = 1; //4
        Prefubs[62, 6, 12] = 1; //4
        Prefubs[62, 3, 10] = 3; //1
        Prefubs[62, 10, 10] = 1; //4
        Prefubs[62, 0, 8] = 1; //4
        Prefubs[62, 8, 8] = 8; //8
        Prefubs[62, 10, 8] = 1; //4
        Prefubs[62, 3, 6] = 3; //1
        Prefubs[62, 9, 6] = 3; //1
        Prefubs[62, 0, 4] = 1; //4
        Prefubs[62, 4, 4] = 8; //8
        Prefubs[62, 7, 4] = 3; //1
        Prefubs[62, 1, 2] = 3; //1
        Prefubs[62, 8, 2] = 1; //4
        Prefubs[62, 0, 0] = 1; //4
        Prefubs[62, 4, 0] = 1; //4
        Prefubs[62, 8, 0] = 1; //4
        Prefubs[63, 1, 14] = 3; //1
        Prefubs[63, 7, 14] = 3; //1
        Prefubs[63, 2, 12] = 1; //4
        Prefubs[63, 8, 12] = 8; //8
        Prefubs[63, 10, 12] = 1; //4
        Prefubs[63, 5, 10] = 3; //1
        Prefubs[63, 1, 8] = 3; //1
        Prefubs[63, 4, 8] = 8; //8
        Prefubs[63, 10, 8] = 1; //4
        Prefubs[63, 0, 6] = 1; //4
        Prefubs[63, 6, 6] = 8; //8
        Prefubs[63, 8, 6] = 1; //4
        Prefubs[63, 5, 4] = 3; //1
        Prefubs[63, 9, 4] = 3; //1
        Prefubs[63, 2, 2] = 8; //8
        Prefubs[63, 0, 0] = 1; //4
        Prefubs[63, 5, 0] = 3; //1
        Prefubs[63, 10, 0] = 1; //4
        Prefubs[64, 1, 14] = 3; //1
        Prefubs[64, 7, 14] = 3; //1
        Prefubs[64, 10, 14] = 1; //4
        Prefubs[64, 2, 12] = 1; //4
        Prefubs[64, 2, 10] = 8; //8
        Prefubs[64, 7, 10] = 3; //1
        Prefubs[64, 0, 8] = 1; //4
        Prefubs[64, 4, 8] = 1; //4
        Prefubs[64, 10, 8] = 1; //4
        Prefubs[64, 5, 6] = 3; //1
        Prefubs[64, 10, 6] = 8; //8
        Prefubs[64, 2, 4] = 1; //4
        Prefubs[64, 8, 4] = 1; //4
        Prefubs[64, 0, 2] = 8; //8
        Prefubs[64, 5, 1] = 2; //2
        Prefubs[64, 0, 0] = 1; //4
        Prefubs[64, 10, 0] = 1; //4
        Prefubs[65, 1, 14] = 3; //1
        Prefubs[65, 6, 14] = 1; //4
        Prefubs[65, 10, 14] = 1; //4
        Prefubs[65, 6, 12] = 1; //4
        Prefubs[65, 4, 10] = 1; //4
        Prefubs[65, 8, 10] = 8; //8
        Prefubs[65, 2, 8] = 4; //4
        Prefubs[65, 10, 8] = 1; //4
        Prefubs[65, 0, 6] = 4; //4
        Prefubs[65, 4, 6] = 1; //4
        Prefubs[65, 6, 6] = 4; //4
        Prefubs[65, 8, 6] = 1; //4
        Prefubs[65, 4, 4] = 8; //8
        Prefubs[65, 6, 4] = 1; //4
        Prefubs[65, 8, 4] = 8; //8
        Prefubs[65, 2, 2] = 1; //4
        Prefubs[65, 6, 2] = 4; //4
        Prefubs[65, 0, 0] = 1; //4
        Prefubs[65, 5, 0] = 3; //1
        Prefubs[65, 8, 0] = 1; //4
        Prefubs[66, 0, 14] = 1; //4
        Prefubs[66, 5, 14] = 3; //1
        Prefubs[66, 10, 14] = 1; //4
        Prefubs[66, 6, 12] = 4; //4
        Prefubs[66, 2, 10] = 4; //4
        Prefubs[66, 6, 10] = 8; //8
        Prefubs[66, 8, 10] = 4; //4
        Prefubs[66, 0, 8] = 1; //4
        Prefubs[66, 2, 8] = 4; //4
        Prefubs[66, 6, 8] = 1; //4
        Prefubs[66, 8, 8] = 1; //4
        Prefubs[66, 2, 6] = 8; //8
        Prefubs[66, 6, 6] = 1; //4
        Prefubs[66, 9, 6] = 3; //1
        Prefubs[66, 0, 4] = 8; //8
        Prefubs[66, 6, 4] = 4; //4
        Prefubs[66, 2, 2] = 4; //4
        Prefubs[66, 6, 2] = 1; //4
        Prefubs[66, 0, 0] = 4; //4
        Prefubs[66, 4, 0] = 1; //4
        Prefubs[66, 6, 0] = 1; //4
        Prefubs[66, 8, 0] = 4; //4
        Prefubs[67, 3, 14] = 3; //1
        Prefubs[67, 7, 14] = 3; //1
        Prefubs[67, 1, 12] = 3; //1
        Prefubs[67, 4, 12] = 1; //4
        Prefubs[67, 10, 12] = 1; //4
        Prefubs[67, 0, 10] = 1; //4
        Prefubs[67, 6, 10] = 1; //4
        Prefubs[67, 0, 8] = 1; //4
        Prefubs[67, 2, 8] = 4; //4
        Prefubs[67, 4, 8] = 8; //8
        Prefubs[67, 1, 6] = 6; //6
        Prefubs[67, 5, 6] = 6; //6
        Prefubs[67, 10, 6] = 4; //4
        Prefubs[67, 0, 4] = 1; //4
        Prefubs[67, 4, 4] = 1; //4
        Prefubs[67, 8, 4] = 8; //8
        Prefubs[67, 2, 2] = 8; //8
        Prefubs[67, 7, 2] = 6; //6
        Prefubs[67, 0, 0] = 1; //4
        Prefubs[67, 5, 0] = 6; //6
        Prefubs[67, 10, 0] = 1; //4
        Prefubs[68, 0, 14] = 4; //4
        Prefubs[68, 5, 14] = 3; //1
        Prefubs[68, 10, 14] = 4; //4
        Prefubs[68, 2, 12] = 1; //4
        Prefubs[68, 8, 12] = 1; //4
        Prefubs[68, 0, 10] = 1; //4
        Prefubs[68, 4, 10] = 4; //4
        Prefubs[68, 6, 10] = 1; //4
        Prefubs[68, 10, 10] = 1; //4
        Prefubs[68, 2, 8] = 1; //4
        Prefubs[68, 4, 8] = 4; //4
        Prefubs[68, 6, 8] = 8; //8
        Prefubs[68, 8, 8] = 8; //8
        Prefubs[68, 0, 6] = 4; //4
        Prefubs[68, 5, 6] = 3; //1
        Prefubs[68, 8, 6] = 1; //4
        Prefubs[68, 2, 4] = 8; //8
        Prefubs[68, 4, 4] = 4; //4
        Prefubs[68, 6, 4] = 1; //4
        Prefubs[68, 2, 2] = 4; //4
        Prefubs[68, 9, 2] = 6; //6
        Prefubs[68, 0, 0] = 1; //4
        Prefubs[68, 5, 0] = 3; //1
        Prefubs[68, 10, 0] = 1; //4
        Prefubs[69, 0, 14] = 4; //4
        Prefubs[69, 5, 14] = 3; //1
        Prefubs[69, 8, 14] = 1; //4
        Prefubs[69, 10, 14] = 4; //4
        Prefubs[69, 0, 12] = 8; //8
        Prefubs[69, 8, 12] = 8; //8
        Prefubs[69, 2, 10] = 1; //4
        Prefubs[69, 6, 10] = 1; //4
        Prefubs[69, 8, 10] = 8; //8
        Prefubs[69, 4, 8] = 8; //8
        Prefubs[69, 0, 6] = 4; //4
        Prefubs[69, 5, 6] = 3; //1
        Prefubs[69, 8, 6] = 1; //4
        Prefubs[69, 10, 6] = 4; //4
        Prefubs[69, 6, 4] = 4; //4
        Prefubs[69, 2, 2] = 1; //4
        Prefubs[69, 0, 0] = 4; //4
        Prefubs[69, 5, 0] = 3; //1
        Prefubs[69, 10, 0] = 4; //4
        Prefubs[70, 5, 14] = 3; //1
        Prefubs[70, 8, 14] = 1; //4
        Prefubs[70, 0, 12] = 4; //4
        Prefubs[70, 2, 12] = 8; //8
        Prefubs[70, 4, 12] = 8; //8
        Prefubs[70, 6, 12] = 8; //8
        Prefubs[70, 8, 12] = 8; //8
        Prefubs[70, 10, 12] = 4; //4
        Prefubs[70, 0, 10] = 4; //4
        Prefubs[70, 5, 10] = 3; //1
        Prefubs[70, 8, 10] = 1; //4
        Prefubs[70, 6, 8] = 4; //4
        Prefubs[70, 0, 6] = 1; //4
        Prefubs[70, 2, 6] = 4; //4
        Prefubs[70, 4, 6] = 1; //4
        Prefubs[70, 8, 6] = 1; //4
        Prefubs[70, 2, 4] = 1; //4
        Prefubs[70, 4, 4] = 8; //8
        Prefubs[70, 6, 2] = 1; //4
        Prefubs[70, 1, 0] = 3; //1
        Prefubs[70, 4, 0] = 4; //4
        Prefubs[70, 9, 0] = 3; //1
        Prefubs[71, 0, 14] = 1; //4
        Prefubs[71, 5, 14] = 3; //1
        Prefubs[71, 10, 14] = 1; //4
        Prefubs[71, 2, 12] = 1; //4
        Prefubs[71, 10, 12] = 8; //8
        Prefubs[71, 2, 10] = 1; //4
        Prefubs[71, 4, 10] = 4; //4
        Prefubs[71, 6, 10] = 8; //8
        Prefubs[71, 8, 10] = 1; //4
        Prefubs[71, 0, 8] = 8; //8
        Prefubs[71, 4, 8] = 4; //4
        Prefubs[71, 6, 8] = 1; //4
        Prefubs[71, 10, 8] = 8; //8
        Prefubs[71, 2, 6] = 4; //4
        Prefubs[71, 8, 6] = 4; //4
        Prefubs[71, 0, 4] = 4; //4
        Prefubs[71, 5, 4] = 3; //1
        Prefubs[71, 2, 2] = 8; //8
        Prefubs[71, 8, 2] = 8; //8
        Prefubs[71, 0, 0] = 1; //4
        Prefubs[71, 5, 0] = 3; //1
        Prefubs[71, 10, 0] = 1; //4
        Prefubs[72, 2, 14] = 1; //4
        Prefubs[72, 7, 14] = 3; //1
        Prefubs[72, 0, 12] = 1; //4
        Prefubs[72, 10, 12] = 4; //4
        Prefubs[72, 2, 10] = 1; //4
        Prefubs[72, 4, 10] = 8; //8
        Prefubs[72, 6, 10] = 8; //8
        Prefubs[72, 8, 10] = 4; //4
        Prefubs[72, 6, 8] = 1; //4
        Prefubs[72, 8, 8] = 4; //4
        Prefubs[72, 2, 6] = 4; //4
        Prefubs[72, 8, 6] = 4; //4
        Prefubs[72, 4, 4] = 4; //4
        Prefubs[72, 5, 1] = 2; //2
        Prefubs[72, 0, 0] = 8; //8
        Prefubs[72, 10, 0] = 8; //8
        Prefubs[73, 0, 14] = 4; //4
        Prefubs[73, 5, 14] = 6; //6
        Prefubs[73, 10, 14] = 4; //4
        Prefubs[73, 0, 12] = 8; //8
        Prefubs[73, 4, 12] = 8; //8
        Prefubs[73, 6, 12] = 8; //8
        Prefubs[73, 10, 12] = 8; //8
        Prefubs[73, 2, 10] = 1; //4
        Prefubs[73, 4, 10] = 8; //8
        Prefubs[73, 6, 10] = 8; //8
        Prefubs[73, 8, 10] = 1; //4
        Prefubs[73, 2, 8] = 1; //4
        Prefubs[73, 10, 8] = 1; //4
        Prefubs[73, 0, 6] = 4; //4
        Prefubs[73, 5, 6] = 3; //1
        Prefubs[73, 8, 6] = 1; //4
        Prefubs[73, 3, 4] = 6; //6
        Prefubs[73, 10, 4] = 4; //4
        Prefubs[73, 5, 1] = 2; //2
        Prefubs[74, 1, 14] = 3; //1
        Prefubs[74, 8, 14] = 1; //4
        Prefubs[74, 5, 12] = 3; //1
        Prefubs[74, 10, 12] = 1; //4
        Prefubs[74, 1, 10] = 3; //1
        Prefubs[74, 4, 10] = 1; //4
        Prefubs[74, 6, 10] = 4; //4
        Prefubs[74, 0, 8] = 8; //8
        Prefubs[74, 4, 8] = 8; //8
        Prefubs[74, 8, 8] = 4; //4
        Prefubs[74, 10, 8] = 1; //4
        Prefubs[74, 0, 6] = 8; //8
        Prefubs[74, 2, 6] = 8; //8
        Prefubs[74, 5, 6] = 3; //1
        Prefubs[74, 9, 6] = 6; //6
        Prefubs[74, 0, 4] = 8; //8
        Prefubs[74, 2, 4] = 1; //4
        Prefubs[74, 5, 4] = 6; //6
        Prefubs[74, 6, 2] = 4; //4
        Prefubs[74, 0, 0] = 4; //4
        Prefubs[74, 4, 0] = 1; //4
        Prefubs[74, 10, 0] = 1; //4
#endregion


        // The opening layout is always drawn from the first 25 presets, which hold only the plain
        // square and rectangle codes.
        preset_number = Random.Range(0, 25);
        // The loops run column by column, so i is the outer index. This order decides which cell
        // the player pieces attach to in the check below.
        for(int i = 0; i < 11; i++)
            for (int j = 0; j < 15; j++)
                if (Prefubs[preset_number, i, j] != 0)
                {
                    // The table is 1-based and objects_mass is 0-based, hence the −1; a value of 2
                    // instantiates big_square.
                    spawn_object_number = Prefubs[preset_number, i, j] - 1;
                    // Moving the chunk down by 16h puts its rows between 12h − 16h = −4h and 26h −
                    // 16h = 10h, inside the view and just under its top edge at 11h. The reference
                    // is kept so that the player joint can be linked to this exact instance.
                    GameObject spawned_platform = Instantiate(objects_mass[spawn_object_number], new Vector2(Grid_Mass[i, j].x, Grid_Mass[i, j].y - 16 * h), Quaternion.identity);
                    // x > −2w allows only columns 4 and up, and y − 16h < 9h allows only rows 0 to
                    // 12. The first cell found in loop order wins. For preset 0, column 4 is
                    // empty, so the player attaches to cell (5, 0) at (0, −4h). If no cell
                    // qualifies, the player pieces keep their scene positions.
                    if (!playerspawn && Grid_Mass[i, j].x > -2 * w && Grid_Mass[i, j].y - 16 * h < 9 * h)
                    {
                        // obj_two sits exactly on the platform position. The other two pieces are
                        // placed at fixed offsets from it, so they keep their layout relative to
                        // obj_two wherever the platform is.
                        obj_two.GetComponent<Transform>().position = new Vector2(Grid_Mass[i, j].x, Grid_Mass[i, j].y - 16 * h);
                        obj_one.GetComponent<Transform>().position = new Vector2((Grid_Mass[i, j].x - 2.0959997f), Grid_Mass[i, j].y - 16 * h + 0.038f);
                        obj_chain.GetComponent<Transform>().position = new Vector2((Grid_Mass[i, j].x + 0.109998f), Grid_Mass[i, j].y - 16 * h + 0.54f);
                        // The joint ties obj_two to this platform's Rigidbody2D, so the platform
                        // prefab needs that component.
                        obj_two.GetComponent<FixedJoint2D>().connectedBody = spawned_platform.GetComponent<Rigidbody2D>();
                        playerspawn = true;
                    }
                }

        // The first chunk produced by Spawn lands above the opening layout, at rows 12h to 26h.
        Spawn();
    }

    /// <summary>
    /// Holds the exclusive upper bound for presets in the phases that pick from a single range: 25
    /// early, 75 late.
    /// </summary>
    int random_range;
    /// <summary>
    /// The objects_mass index chosen for the current cell. It is shared by Start and Spawn and
    /// overwritten cell by cell.
    /// </summary>
    int spawn_object_number;
    /// <summary>
    /// Each substitution array holds ten objects_mass indexes. A Random.Range(0, 10) pick therefore
    /// chooses among them with weights equal to how often each index repeats. Spawn refills them on
    /// every call.
    /// </summary>
    byte[] rand_array_2;
    byte[] rand_array_3;
    byte[] rand_array_4;
    /// <summary>
    /// Two candidate preset numbers used in the middle phase; one is picked at random.
    /// </summary>
    int[] arr;
    /// <summary>
    /// Phase length in seconds, set in the inspector. Spawn compares whole seconds of score_timer
    /// with 1, 2, 3 and 4 times this value.
    /// </summary>
    public float shag;
    int preset_number;
    /// <summary>
    /// For each bonus type, the flag is set when that bonus is spawned. The counter then counts
    /// later Spawn calls until the flag clears, so only one copy of a type can be pending at a
    /// time.
    /// </summary>
    bool flag_clutch_bonus;
    bool flag_power_bonus;
    bool flag_shield_bonus;
    byte counter_clutch_bonus;
    byte counter_power_bonus;
    byte counter_shield_bonus;
    /// <summary>
    /// rock_timer counts up to the warning at 7 s and the rock at 8 s. warning_flag stops the
    /// warning from being placed again in each frame between those times. danger_x carries the
    /// chosen column from the warning to the rock.
    /// </summary>
    float rock_timer;
    bool warning_flag;
    float danger_x;
    /// <summary>
    /// Each call builds one 15-row chunk at the unshifted grid positions, 12h to 26h. In order, it
    /// advances the bonus cooldowns, picks a preset by phase, instantiates each occupied cell (with
    /// variant swaps in later phases), rolls a bonus or coin at that cell, and ends by placing a
    /// new spawn trigger.
    /// </summary>
    public void Spawn()
    {
        // rand_array_2 gives index 0 (small_square) 30%, index 3 (small_dotted_square) 30% and
        // index 7 (cave) 40%. rand_array_3 gives big_square 60% and big_dotted_square 40%.
        // rand_array_4 gives rectangular 60% and dotted_rectangular 40%.
        rand_array_2 = new byte[] {0, 0, 0, 7, 3, 3, 3, 7, 7, 7 };
        rand_array_3 = new byte[] {1, 1, 1, 1, 1, 1, 4, 4, 4, 4 };
        rand_array_4 = new byte[] {2, 2, 2, 2, 2, 2, 5, 5, 5, 5 };


        // Cooldown trace: if Spawn call #1 places a clutch bonus, the counter reaches 1, 2 and 3
        // during calls #2 to #4, which are all still blocked. Call #5 reaches 4 and resets, so
        // call #5 can place a clutch bonus again. The other two bonuses follow the same pattern.
        if (flag_clutch_bonus)
        {
            counter_clutch_bonus++;
            if(counter_clutch_bonus == 4)
            {
                counter_clutch_bonus = 0;
                flag_clutch_bonus = false;
            }
        }
        if (flag_power_bonus)
        {
            counter_power_bonus++;
            if (counter_power_bonus == 4)
            {
                counter_power_bonus = 0;
                flag_power_bonus = false;
            }
        }
        if (flag_shield_bonus)
        {
            counter_shield_bonus++;
            if (counter_shield_bonus == 4)
            {
                counter_shield_bonus = 0;
                flag_shield_bonus = false;
            }
        }

        // The casts truncate to whole seconds. With shag = 30, for example, any time up to 29.99 s
        // keeps this first phase, where presets come only from 0 to 24.
        if ((int)score_timer < shag)
        {
            random_range = 25;
            preset_number = Random.Range(0, random_range);
        }

        // Middle phase: a coin flip between a preset from 0–24 and one from 50–64. With shag = 30,
        // this covers whole seconds 31 to 59.
        if ((int)score_timer < 2.0f * shag && (int)score_timer > shag)
        {       
            random_range = 25;
            arr = new int[2] { Random.Range(0, 25), Random.Range(50, 65) };
            preset_number = arr[Random.Range(0, 2)];
        }

        // Final phase: any of the 75 presets can appear, including 25–49 and 65–74, which no
        // earlier phase picks.
        if ((int)score_timer > 2.0f * shag)        
        {           
            random_range = 75;
            preset_number = Random.Range(0, random_range);
        }

        // Same column-first scan as in Start, but the chunk is not shifted down, so it is built
        // above the current view.
        for (int i = 0; i < 11; i++)
            for (int j = 0; j < 15; j++)
                if (Prefubs[preset_number, i, j] != 0)
                {
                    spawn_object_number = Prefubs[preset_number, i, j] - 1;

                    // After 3·shag, and only for presets 0–24, each table value 1 is replaced by a
                    // weighted pick from rand_array_2. Values 2 and 3 keep their own prefab.
                    if ((int)score_timer > 3.0f * shag && preset_number < 25)
                        if (Prefubs[preset_number, i, j] == 1)
                            spawn_object_number = rand_array_2[Random.Range(0, 10)];
                        else
                            spawn_object_number = Prefubs[preset_number, i, j] - 1;

                    // After 4·shag, this switch runs after the check above and overrides it for
                    // every preset. Codes 1, 2 and 3 each draw from their own substitution array,
                    // and any other code keeps its prefab.
                    if ((int)score_timer > 4.0f * shag)
                        switch (Prefubs[preset_number, i, j] - 1)
                        {
                            case 0:
                                spawn_object_number = rand_array_2[Random.Range(0, 10)];
                                break;
                            case 1:
                                spawn_object_number = rand_array_3[Random.Range(0, 10)];
                                break;
                            case 2:
                                spawn_object_number = rand_array_4[Random.Range(0, 10)];
                                break;
                            default:
                                spawn_object_number = Prefubs[preset_number, i, j] - 1;
                                break;
                        }

                    // This is placed at the raw grid position. Spawn relies on the spawn trigger
                    // at 11h and on the rows starting at 12h to stack each chunk above the one
                    // before.
                    Instantiate(objects_mass[spawn_object_number], new Vector2(Grid_Mass[i, j].x, Grid_Mass[i, j].y), Quaternion.identity);
                    // One roll per occupied cell. The values 15, 54 and 92 each give a 1-in-100
                    // chance of a particular bonus. If that roll comes up while its flag is still
                    // set, neither the bonus nor a coin is placed at this cell.
                    switch (Random.Range(0, 100))
                    {
                        case 15:
                            if (!flag_clutch_bonus)
                            {
                                Instantiate(bonus_clutch, new Vector2(Grid_Mass[i, j].x, Grid_Mass[i, j].y), Quaternion.identity);
                                flag_clutch_bonus = true;
                            }
                            break;
                        case 54:
                            if (!flag_power_bonus)
                            {
                                Instantiate(bonus_power, new Vector2(Grid_Mass[i, j].x, Grid_Mass[i, j].y), Quaternion.identity);
                                flag_power_bonus = true;
                            }
                            break;
                        case 92:
                            if (!flag_shield_bonus)
                            {
                                Instantiate(bonus_shield, new Vector2(Grid_Mass[i, j].x, Grid_Mass[i, j].y), Quaternion.identity);
                                flag_shield_bonus = true;
                            }
                            break;
                        default:
                            // Random.Range with integers excludes its upper bound. For
                            // difficulty_level 0 the range is 0–5, so a coin appears on 1 roll in
                            // 6. For level 1 the range is 0–3, so the chance is 1 in 4. The coin
                            // is placed on the same cell as the platform.
                            if (Random.Range(0, 6 - 2 * GameInfo.current.difficulty_level) == 1)
                                Instantiate(coin, new Vector2(Grid_Mass[i, j].x, Grid_Mass[i, j].y), Quaternion.identity);
                            break;
                    }
                }

        // Every call leaves a new trigger at 11h, the y just below the chunk's first row at 12h.
        Instantiate(spawn_trigger_obj, new Vector2(0, 11 * h), Quaternion.identity);
    }

    /// <summary>
    /// Runs every frame. It advances the timers, publishes time and score to GameInfo.current, and
    /// runs the rock warning and drop cycle.
    /// </summary>
    private void Update()
    {
        score_timer += Time.deltaTime;
        // current_time mirrors score_timer, so the score formula below and the best-result check
        // both read the same clock.
        GameInfo.current.current_time = score_timer;
        rock_timer += Time.deltaTime;
        // The labels are written before the score is recalculated below, so the height label shows
        // the value from the previous frame.
        gameinfo_text.text = (GameInfo.current.current_coins + GameInfo.current.player_coins).ToString();
        player_heigh_text.text = (int)GameInfo.current.current_score + " m";
        // The score is time·0.3 plus current_height, and it only ever rises. For example, at 20 s
        // with current_height 4 it becomes 10 unless it was already higher.
        if (GameInfo.current.current_time * 0.3f + GameInfo.current.current_height > GameInfo.current.current_score)
            GameInfo.current.current_score = GameInfo.current.current_time * 0.3f + GameInfo.current.current_height;

        // The rounded value of time·0.3 + 11h is compared with the stored best score for the
        // current difficulty. When they match, and the line has not yet been shown, the marker
        // line is placed once at 12h, just above the view.
        if (System.Math.Round(GameInfo.current.current_time * 0.3f + 11 * h, 2) == System.Math.Round(GameInfo.current.player_max_score[GameInfo.current.difficulty_level]) && !best_result_flag)
        {
            Instantiate(best_result_line, new Vector2(0,  12 * h), Quaternion.identity);
            best_result_flag = true;
        }

        // From 7 s the warning appears at a whole column from −4w to 3w, since the upper bound of
        // the integer Random.Range is excluded. The flag keeps it to one warning per cycle.
        if (rock_timer > 7.0f && !warning_flag)
        {
            danger_x = Random.Range(-4, 4) * w;
            Instantiate(warning_001, new Vector2(danger_x, 10 * h), Quaternion.identity);
            warning_flag = true;
        }
        // One second after the warning, the rock drops from 12h at the same x. Resetting the timer
        // and the flag starts the next 8-second cycle. If a single frame jumps past both 7 s and 8
        // s, the warning and the rock are placed in the same frame.
        if (rock_timer > 8.0f)
        {
            Instantiate(rock, new Vector2(danger_x, 12 * h), Quaternion.identity);
            rock_timer = 0;
            warning_flag = false;
        }
    }

    /// <summary>
    /// Called when another collider leaves this object's trigger. Objects with any of the five
    /// listed tags are destroyed at that moment, and objects with other tags are left alone.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Finish" || collision.gameObject.tag == "Respawn" || collision.gameObject.tag == "Dangers" || collision.gameObject.tag == "Surroundings" || collision.gameObject.tag == "NonTouchSurroundings")
            Destroy(collision.gameObject);
    }

    /// <summary>
    /// Instantiate names each copy with a "(Clone)" suffix, so only spawned backgrounds match these
    /// checks; a scene-placed original does not. Each match places the next background of the same
    /// kind at a fixed height. With h = 0.5 that height is 61·0.5 − 0.333 + 0.045 ≈ 30.21 for the
    /// first kind and ≈ 30.12 for the other two.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "Background(Clone)")
                Instantiate(background, new Vector2(0, 11 * h + 26 * h + (24 * h) - 2 * h / 3 + h / 11), Quaternion.identity);

        if (collision.gameObject.name == "Backround_001(Clone)")
            Instantiate(bg_001, new Vector2(0, 11 * h + 26 * h + (24 * h) - 2 * h / 3 - h / 11), Quaternion.identity);

        if (collision.gameObject.name == "Backround_002(Clone)")
            Instantiate(bg_002, new Vector2(0, 11 * h + 26 * h + (24 * h) - 2 * h / 3 - h / 11), Quaternion.identity);        
    }

    /// <summary>
    /// Set the first time the best-result line is placed, so that Update adds the line only once.
    /// </summary>
    bool best_result_flag;

    public GameObject best_result_line;
    public GameObject bg_001;
    public GameObject bg_002;
}
