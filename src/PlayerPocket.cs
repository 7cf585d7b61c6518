/*
 * Loads the saved money total from PlayerPrefs in Start and shows it in a UI Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPocket : MonoBehaviour
{
    private PlayerManager playerManager;

    public Transform TotalMoneyText;

    public int moneyOnPocket;
    void Start()
    {
        // GetInt returns 0 when no "Money" key exists.
        moneyOnPocket = PlayerPrefs.GetInt("Money");
        TotalMoneyText.GetComponent<Text>().text = moneyOnPocket.ToString();
    }

    void Update()
    {

    }
}
