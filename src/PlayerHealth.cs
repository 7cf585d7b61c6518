/*
 * Holds the player's health and vest health, seeded from PlayerManager at Start, and sets isAlive
 * from currentHealth every frame. Other components read isAlive to switch to death behaviour.
 * CalculateVestHealth writes the vest value as a percentage to vestHealthText. Nothing here calls
 * it after Start, so it must be called again whenever currentVestHealth changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
    
    	private PlayerManager playerManager;
        public GameObject playerManagerGameObject;
    
	    [HideInInspector]public float currentHealth;
	    [HideInInspector]public float maxHealth;
    
    
        [HideInInspector]private float maxVestHealth;
        [HideInInspector]public float currentVestHealth;
        private float vestHealthNormailze;
        public Transform vestHealthText;
    
        [HideInInspector]public bool isAlive;
    
    // Use this for initialization
    void Start ()
    {
        playerManager = playerManagerGameObject.GetComponent<PlayerManager>();
    
        maxHealth = playerManager.maxHealth;
        currentHealth = maxHealth;
    
    
        maxVestHealth = playerManager.maxVestHealth;
        // Unlike health, the vest starts at PlayerManager's current value rather than at its
        // maximum.
        currentVestHealth = playerManager.currentVestHealth;
    
        isAlive = true;
    
        CalculateVestHealth();
    }
    

    // Update is called once per frame
    void Update ()
    {
        if (currentHealth > 0)
	    {
	        isAlive = true;
	    }
	    
	    else if (currentHealth <= 0)
	    {
	        isAlive = false;
	    }
	    
	    
	    
	    
	    // The vest is clamped at zero each frame, but the shown percentage only updates through
	    // CalculateVestHealth.
	    if (currentVestHealth <= 0) {
		    currentVestHealth = 0;
	    }


    }

    public void CalculateVestHealth() {
	    // For example, 30 of 120 gives 0.25, then 25 after the multiply, displayed as "25 %".
	    vestHealthNormailze = currentVestHealth / maxVestHealth;
	    vestHealthNormailze = vestHealthNormailze * 100;

	    if (vestHealthNormailze < 0) {
		    vestHealthNormailze = 0;
	    }
	    
	    vestHealthText.GetComponent<Text>().text = vestHealthNormailze + " %";
    }
}
