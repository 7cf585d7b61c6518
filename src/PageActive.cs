/*
 * Opens the level-select page that holds the last level played, read from PlayerPrefs: levels 1 to
 * 8 show the first page, 9 to 16 the second and 17 to 24 the third.
 */
using UnityEngine;

public class PageActive : MonoBehaviour
{
    private int lastLevelPlayed;

    public GameObject firstPage;
    public GameObject secondPage;
    public GameObject thirdPage;

    // Start is called before the first frame update
    void Start()
    {
        lastLevelPlayed = PlayerPrefs.GetInt("last level played");
        
        Debug.Log(lastLevelPlayed);

        // Values outside 1 to 24, including the 0 returned when the key is missing, match no range
        // and leave the pages as set in the scene.
        if(lastLevelPlayed > 0 &&  lastLevelPlayed <= 8)
        {
            firstPage.SetActive(true);
            secondPage.SetActive(false);
            thirdPage.SetActive(false);
        }

        if (lastLevelPlayed > 8 && lastLevelPlayed <= 16)
        {
            firstPage.SetActive(false);
            secondPage.SetActive(true);
            thirdPage.SetActive(false);
        }

        if (lastLevelPlayed > 16 && lastLevelPlayed <= 24)
        {
            firstPage.SetActive(false);
            secondPage.SetActive(false);
            thirdPage.SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
