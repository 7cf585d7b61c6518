/*
 * Fades the red hit overlay that enemies tint on each attack. While the player lives, its alpha
 * drops by 0.05 per second of scaled time, so an overlay at 0.3 clears in about 6 seconds and
 * holds still while paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class HitScreen : MonoBehaviour
{
    private Color redColor;
    private Image redScreenImage;
    private float timer;

    public GameObject playerGameObject;
    private PlayerHealth playerHealth;

    // Start is called before the first frame update
    void Start()
    {
        redScreenImage = gameObject.GetComponent<Image>();

        playerHealth = playerGameObject.GetComponentInChildren<PlayerHealth>();

    }

    // Update is called once per frame
    void Update()
    {
        if (playerHealth.isAlive)
        {
            if (redScreenImage.color.a > 0)
            {
                redColor = redScreenImage.color;
                redColor.a -= 0.05f * Time.deltaTime;
                redScreenImage.color = redColor;
            }
        }
        else
            redColor.a = 0.3f;
    }
}
