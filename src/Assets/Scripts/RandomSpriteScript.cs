/*
 * On start, gives the sprite a random entry from spr_mass. The integer Random.Range never returns
 * spr_mass.Length.
 */
using UnityEngine;

public class RandomSpriteScript : MonoBehaviour
{
    public Sprite[] spr_mass;
    
    void Start()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = spr_mass[(Random.Range(0, spr_mass.Length))];
    }

 
}
