/*
 * On start, sets this object's sprite from the TexruresScript arrays on TextureObject, based on
 * the current background theme (current_bg) and, for skins, the current skin. obj_number selects
 * the array, using the codes listed below. Some arrays have one sprite per theme. Others hold
 * fixed-size blocks per theme, and a random variant is picked from the theme's block so that
 * repeated pieces look different. The Random.Range calls use integers, so the upper bound is
 * excluded and each pick stays inside its own theme's block.
 */
using UnityEngine;

public class TextureChoseScript : MonoBehaviour
{
    public GameObject TextureObject;

    // 0 - background01, 1 - background02, 2 - mountains, 3 - sky, 4 - sun;
    // 5 - small squares, 6 - small dotted squares, 7 - big squares, 8 - big dotted squares
    // 9 - rectangular, 10 - dotted rectangular, 11 - owl, 12 - nest, 13 - bonus, 14 - rocks, 15 - skin object 1
    // 16 - skin object 2, 17 - ceiling, 18 - chain, 19 - coins, 20 - record_line
    public int obj_number;

    void Start()
    {
        switch (obj_number)
        {
            // Cases 0–4, 14, 18, 19 and 20 use arrays with exactly one sprite per theme, indexed
            // directly by current_bg.
            case 0:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().bg_01[GameInfo.current.current_bg];
                break;

            case 1:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().bg_02[GameInfo.current.current_bg];
                break;

            case 2:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().mountains[GameInfo.current.current_bg];
                break;

            case 3:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().sky[GameInfo.current.current_bg];
                break;

            case 4:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().sun[GameInfo.current.current_bg];
                break;

            case 14:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().rocks[GameInfo.current.current_bg];
                break;

            case 18:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().chain[GameInfo.current.current_bg];
                break;

            // Block arrays store four variants per theme. With theme 2, Random.Range(8, 12)
            // returns 8, 9, 10 or 11, which is the third block.
            case 5:                
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().small_squares[Random.Range(GameInfo.current.current_bg*4,GameInfo.current.current_bg * 4 + 4)];
                break;

            case 6:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().small_dotted_squares[Random.Range(GameInfo.current.current_bg * 4, GameInfo.current.current_bg * 4 + 4)];
                break;

            case 7:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().big_squares[Random.Range(GameInfo.current.current_bg * 4, GameInfo.current.current_bg * 4 + 4)];
                break;

            case 8:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().big_dotted_squares[Random.Range(GameInfo.current.current_bg * 4, GameInfo.current.current_bg * 4 + 4)];
                break;

            case 9:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().rectangulars[Random.Range(GameInfo.current.current_bg * 4, GameInfo.current.current_bg * 4 + 4)];
                break;

            case 10:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().dotted_rectangulars[Random.Range(GameInfo.current.current_bg * 4, GameInfo.current.current_bg * 4 + 4)];
                break;

            // Owls and nests use blocks of three per theme. Theme 1 picks 3, 4 or 5.
            case 11:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().owls[(Random.Range(GameInfo.current.current_bg*3, GameInfo.current.current_bg * 3 + 3))];
                break;

            case 12:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().nests[(Random.Range(GameInfo.current.current_bg * 3, GameInfo.current.current_bg * 3 + 3))];
                break;

            // Bonuses hold three sprites per theme, in the order clutch, power, shield, and the
            // clone name picks the offset. Theme 1 gives 3 for clutch, 4 for power and 5 for
            // shield. Any other name leaves the sprite unchanged.
            case 13:
                switch (name)
                {
                    case "bonus_clutch(Clone)":
                        gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().bonuses[GameInfo.current.current_bg*3];
                        break;

                    case "bonus_power(Clone)":
                        gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().bonuses[GameInfo.current.current_bg * 3 + 1];
                        break;

                    case "bonus_shield(Clone)":
                        gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().bonuses[GameInfo.current.current_bg * 3 + 2];
                        break;
                    default: break;
                }
                break;

            // Skin sprites come in rows of four per theme, with the skin as the column. Theme 1
            // with skin 2 gives index 6.
            case 15:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().skin_obj_1[GameInfo.current.current_bg * 4 + GameInfo.current.current_skin];
                break;

            case 16:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().skin_obj_2[GameInfo.current.current_bg * 4 + GameInfo.current.current_skin];
                break;

            case 19:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().coins[GameInfo.current.current_bg];
                break;

            case 20:
                gameObject.GetComponent<SpriteRenderer>().sprite = TextureObject.GetComponent<TexruresScript>().record_line[GameInfo.current.current_bg];
                break;
        }

    }
}
