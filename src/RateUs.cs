/*
 * Button handler that opens the app's store page through Application.OpenURL.
 */
using UnityEngine;

public class RateUs : MonoBehaviour
{
    public void RateUsButton()
    {
        string url = "https://play.google.com/store/apps/details?id=com.Tortavo.Zombie_Alive";

        Application.OpenURL(url);

        Debug.Log("go to rate page");
    }
}
