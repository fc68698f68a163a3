/*
 * Holds the sprite arrays that objects take their looks from. The lengths follow the grouping
 * comments with four backgrounds: one per background gives 4, four per background give 16, and
 * three per background give 12. Scenes.Textures assigns arrays of exactly these lengths.
 */
using UnityEngine;

public class TexruresScript : MonoBehaviour
{
    // one a background
    public Sprite[] bg_01 = new Sprite[4];
    public Sprite[] bg_02 = new Sprite[4];
    public Sprite[] mountains = new Sprite[4];
    public Sprite[] sky = new Sprite[4];
    public Sprite[] sun = new Sprite[4];
    public Sprite[] rocks = new Sprite[4];
    public Sprite[] chain = new Sprite[4];
    public Sprite[] coins = new Sprite[4];
    public Sprite[] record_line = new Sprite[4];

    // four a background
    public Sprite[] small_squares = new Sprite[16];
    public Sprite[] small_dotted_squares = new Sprite[16];
    public Sprite[] big_squares = new Sprite[16];
    public Sprite[] big_dotted_squares = new Sprite[16];
    public Sprite[] rectangulars = new Sprite[16];
    public Sprite[] dotted_rectangulars = new Sprite[16];
    public Sprite[] skin_obj_1 = new Sprite[16];
    public Sprite[] skin_obj_2 = new Sprite[16];

    // three a background
    public Sprite[] owls = new Sprite[12];
    public Sprite[] nests = new Sprite[12];
    public Sprite[] bonuses = new Sprite[12];
}
