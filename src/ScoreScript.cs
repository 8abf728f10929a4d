/*
 * Keeps a running score from collisions reported through CatCollisionScript's static event, adding
 * points by the tag of the hit object's parent, showing the total on this object's TextMesh and
 * saving it to PlayerPrefs under "scoreValue". Start subscribes and resets the saved value to 0,
 * and OnDisable unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;
public class ScoreScript : MonoBehaviour
{
    public int score;
    static Dictionary<string, int> an;

    // Use this for initialization
    void Start()
    {
        CatCollisionScript.GoatCollisionWithObjectType_ += goatCollidedWithObjectType;
        PlayerPrefs.SetInt("scoreValue", 0);
        PlayerPrefs.Save();
        
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("scoresssss" + PlayerPrefs.GetInt("scoreValue"));
    }
    public void goatCollidedWithObjectType(GameObject collisionObject)
    {
        // The tag is read from the parent, so a collider whose transform has no parent throws
        // here.
        string collisionObjectTag = collisionObject.transform.parent.tag;
        // Tags not listed add nothing, but the text and saved value are still rewritten; a "coins"
        // hit then a "lamp" hit gives 20, then 50.
        switch (collisionObjectTag)
        {
            case "dustbin":
                score += 10;
                break;
            case "boks":
                score += 5;
                break;
            case "coins":
                score += 20;
                break;
                case "lamp":
                score += 30;
                break;
                case "person":
                score += 25;
                break;
                case "oven":
                score += 15;
                break;
                case "utensils":
                score += 10;
                break;
                case "botles":
                score += 5;
                break;
                case "decoItem":
                score += 30;
                break;
        }
        this.gameObject.GetComponent<TextMesh>().text = score.ToString();
        PlayerPrefs.SetInt("scoreValue", score);
        PlayerPrefs.Save();
    }
    void OnDisable()
    {
        CatCollisionScript.GoatCollisionWithObjectType_ -= goatCollidedWithObjectType;
    }
}
