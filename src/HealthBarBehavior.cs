/*
 * Mirrors player health on a filled UI image: every frame it divides PlayerHealth.currentHealth by
 * maxHealth and writes the result to the image's fillAmount.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBarBehavior : MonoBehaviour
{
    public GameObject playerGameObject;
    private PlayerHealth playerHealth;


    [SerializeField]private float fillAmount;
    [SerializeField]private Image healthBarImage;


    // Start is called before the first frame update
    void Start()
    {
        playerHealth = playerGameObject.GetComponent<PlayerHealth>();
    }

    // Update is called once per frame
    void Update()
    {
        CalculatePlayerHealth();


        HandleHealthBar();
    }


    private void HandleHealthBar()
    {
        healthBarImage.fillAmount = fillAmount;

    }

    private void CalculatePlayerHealth()
    {
        // Recomputed every frame, so health changes show on the next frame.
        fillAmount = playerHealth.currentHealth / playerHealth.maxHealth;
    }

}
