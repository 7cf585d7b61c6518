/*
 * Runs an upgrade shop whose player stats and coin balance are kept in PlayerPrefs. Awake reads
 * the saved stats, Start reads the coins and fills the UI labels, and Update turns each stat's
 * current level into the price of its next step. Each public Purchase_ method checks one stat's
 * level against the price Update last set, then raises the level, deducts that price, saves both
 * values, refreshes the labels and clones a coin prefab; if the purchase cannot go ahead it clones
 * the refusal prefab instead. Prices sit in fields that only Update refreshes, so a purchase
 * charges the price for the level the stat had at the last frame, and the next price shows one
 * frame later. GetMoney adds coins to the saved balance, and RestGameSave rewrites every key to
 * its starting value and reruns Awake and Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class PlayerManager : MonoBehaviour
{
    /// <summary>
    /// Upgradeable weapon stat. It is public and appears in the Inspector, but Awake overwrites it
    /// from PlayerPrefs, so an Inspector value has no effect at runtime. The same holds for every
    /// stat field down to currentVestHealth.
    /// </summary>
    public int maxAmmo;

    public int shootPower;

    public float rateOfFire;

    /// <summary>
    /// Molotov stats. Only the exact values listed in Update's tables have prices, so a saved value
    /// outside them is never upgraded.
    /// </summary>
    public int maxMolotov;

    public int molotovPower;
    public int molotovRadius;

    /// <summary>
    /// Loaded in Awake and reset in RestGameSave, but no purchase in this class changes maxHealth
    /// or maxVestHealth.
    /// </summary>
    public float maxHealth;

    public float maxVestHealth;
    /// <summary>
    /// Saved vest health. Purchase_Vest refills it to the literal 100, not to maxVestHealth, and
    /// checks it against that same literal.
    /// </summary>
    public float currentVestHealth;

    /// <summary>
    /// Prefabs that PlayPurchase_SFX and RefuseToBuy_SFX clone. Each successful or refused purchase
    /// makes a new instance.
    /// </summary>
    public GameObject coin_SFX;
    public GameObject refuse_SFX;

    /// <summary>
    /// UI labels, each a Transform whose Text component is looked up with GetComponent on every
    /// write. Start and Update return early at the first unassigned label. The Purchase_ methods
    /// write to their labels with no null check, so a scene that calls them must assign every label
    /// those methods touch.
    /// </summary>
    public Transform currentMoney_text;
    public Transform maxAmmo_text;
    public Transform shootPower_text;
    public Transform rateOfFire_text;

    public Transform maxAmmoCost_text;
    public Transform shootPowerCost_text;
    public Transform rateOfFireCost_text;

    /// <summary>
    /// Price of the next step for each weapon stat. Update recomputes it every frame from the
    /// stat's current level. It is 0 at the top level, and also 0 before Update first runs.
    /// </summary>
    int shootPowerCost;
    int maxAmmoCost;
    int rateOfFireCost;

    public Transform m_ExplosivePower_text;
    public Transform m_Capacity_text;
    public Transform m_ExplosiveRadius_text;

    public Transform m_ExplosivePowerCost_text;
    public Transform m_CapacityCost_text;
    public Transform m_ExplosiveRadiusCost_text;

    /// <summary>
    /// Per-frame prices for the three molotov stats, set the same way as the weapon prices above.
    /// </summary>
    int explosivePowerCost;
    int capacityCost;
    int radiusCost;

    public Transform vestCost_text;
    public Transform vestHealth_text;

    /// <summary>
    /// Fixed vest price. Unlike the other prices, it is never recomputed or saved.
    /// </summary>
    int vestCost = 150;

    /// <summary>
    /// Coin balance. Start reads it from the Money key, and every change is written straight back
    /// to that key.
    /// </summary>
    public int currentMoney;

   
    /// <summary>
    /// Runs before Start, so the stats are loaded before Start writes them to the labels.
    /// RestGameSave also calls it directly to reload the stats after a reset.
    /// </summary>
    void Awake()
    {
       // The second argument is the default for a missing key. A fresh save therefore starts at
       // the first entry of every table in Update: 7 ammo, power 50, rate 0.8, one molotov,
       // molotov power 20 and radius 12.
       maxAmmo = PlayerPrefs.GetInt("maxAmmo", 7);
        shootPower = PlayerPrefs.GetInt("shootPower", 50);
        rateOfFire = PlayerPrefs.GetFloat("rateOfFire", 0.8f);

        maxMolotov = PlayerPrefs.GetInt("maxMolotov", 1);
        molotovPower = PlayerPrefs.GetInt("molotovPower", 20);
        molotovRadius = PlayerPrefs.GetInt("molotovRadius", 12);

        maxHealth = PlayerPrefs.GetFloat("maxHealth", 100f);
        maxVestHealth = PlayerPrefs.GetFloat("maxVestHealth", 100f);
        // A default of 0 means a save with no vest data starts with an empty vest, which
        // Purchase_Vest can then refill.
        currentVestHealth = PlayerPrefs.GetFloat("currentVestHealth", 0);
    }

    /// <summary>
    /// Each null check returns from the whole method, not just that label. One unassigned label
    /// therefore leaves every label after it in this order unfilled.
    /// </summary>
    void Start()
    {

        // Coins load here rather than in Awake. RestGameSave calls Start again so the balance is
        // reread after a reset.
        currentMoney = PlayerPrefs.GetInt("Money", 0);

        if (currentMoney_text == null)
        { return; }
        currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();

        if (maxAmmo_text == null)
        { return; }
        maxAmmo_text.GetComponent<Text>().text = maxAmmo.ToString();

        if (maxAmmoCost_text == null)
        { return; }
        // On the first Start the cost fields still hold 0, because Update has not run yet. Update
        // rewrites the cost labels on the next frame.
        maxAmmoCost_text.GetComponent<Text>().text = maxAmmoCost.ToString();

        if (shootPower_text == null)
        { return; }
        shootPower_text.GetComponent<Text>().text = shootPower.ToString();

        if (rateOfFire_text == null)
        { return; }
        rateOfFire_text.GetComponent<Text>().text = rateOfFire.ToString();

        if (shootPowerCost_text == null)
        { return; }
        shootPowerCost_text.GetComponent<Text>().text = shootPowerCost.ToString();



        if (m_ExplosivePower_text == null)
        { return; }
        m_ExplosivePower_text.GetComponent<Text>().text = molotovPower.ToString();

        if (m_ExplosivePowerCost_text == null)
        { return; }
        m_ExplosivePowerCost_text.GetComponent<Text>().text = explosivePowerCost.ToString();

        if (m_Capacity_text == null)
        { return; }
        m_Capacity_text.GetComponent<Text>().text = maxMolotov.ToString();

        if (m_CapacityCost_text == null)
        { return; }
        m_CapacityCost_text.GetComponent<Text>().text = capacityCost.ToString();

        if (m_ExplosiveRadius_text == null)
        { return; }
        m_ExplosiveRadius_text.GetComponent<Text>().text = molotovRadius.ToString();

        if (m_ExplosiveRadiusCost_text == null)
        { return; }
        m_ExplosiveRadiusCost_text.GetComponent<Text>().text = radiusCost.ToString();

        if (vestHealth_text == null)
        { return; }
        vestHealth_text.GetComponent<Text>().text = currentVestHealth.ToString();

        if (vestCost_text == null)
        { return; }
        vestCost_text.GetComponent<Text>().text = vestCost.ToString();



        if (coin_SFX == null)
        { return; }

        if (refuse_SFX == null)
        { return; }



    }

    // Update is called once per frame
    void Update()
    {
        //Shoot power cost
        if (shootPower == 50)
        {
            // Each block maps the stat's current level to the price of the next step. For example,
            // shootPower 70 gives 600 for the step to 80. The checks are separate ifs, so a level
            // outside the table matches none and leaves the price at whatever it held before.
            shootPowerCost = 100;
        }
        if (shootPower == 60)
        {
            shootPowerCost = 300;
        }
        if (shootPower == 70)
        {
            shootPowerCost = 600;
        }
        if (shootPower == 80)
        {
            shootPowerCost = 1200;
        }
        if (shootPower == 90)
        {
            shootPowerCost = 2400;
        }
        if (shootPower == 100)
        {
            // The top level costs 0. Purchase_FirePower tests shootPower == 100 before it compares
            // money, so this 0 never allows an extra step.
            shootPowerCost = 0;
        }

        //Max ammo  cost
        if (maxAmmo == 7)
        {
            // Clip size grows in steps of 3, from 7 to 19. The prices are 500, then doubling to
            // 1000, 2000 and 4000, so the four steps cost 7500 in total.
            maxAmmoCost = 500;
        }
        if (maxAmmo == 10)
        {
            maxAmmoCost = 1000;
        }
        if (maxAmmo == 13)
        {
            maxAmmoCost = 2000;
        }
        if (maxAmmo == 16)
        {
            maxAmmoCost = 4000;
        }
        if (maxAmmo == 19)
        {
            maxAmmoCost = 0;
        }

        //Rate of fire  cost
        if (rateOfFire == 0.8f)
        {
            // The value falls by 0.1 per step from 0.8 to 0.4. These are exact float equality
            // tests, so they match only values equal to these literals. Purchase_RateOfFire,
            // RestGameSave and the Awake default all supply such values.
            rateOfFireCost = 100;
        }
        if (rateOfFire == 0.7f)
        {
            rateOfFireCost = 350;
        }
        if (rateOfFire == 0.6f)
        {
            rateOfFireCost = 1000;
        }
        if (rateOfFire == 0.5f)
        {
            rateOfFireCost = 2500;
        }
        if (rateOfFire == 0.4f)
        {
            rateOfFireCost = 0;
        }

        //Explosive power cost
        if (molotovPower == 20)
        {
            // Molotov power rises by 10 from 20 to 60. The prices double from 300 onward, so the
            // four steps cost 2200 in total.
            explosivePowerCost = 100;
        }
        if (molotovPower == 30)
        {
            explosivePowerCost = 300;
        }
        if (molotovPower == 40)
        {
            explosivePowerCost = 600;
        }
        if (molotovPower == 50)
        {
            explosivePowerCost = 1200;
        }
        if (molotovPower == 60)
        {
            explosivePowerCost = 0;
        }

        //Capacity cost
        if (maxMolotov == 1)
        {
            // Capacity runs from 1 to 5, with each price double the last: 300, 600, 1200, 2400.
            capacityCost = 300;
        }
        if (maxMolotov == 2)
        {
            capacityCost = 600;
        }
        if (maxMolotov == 3)
        {
            capacityCost = 1200;
        }
        if (maxMolotov == 4)
        {
            capacityCost = 2400;
        }
        if (maxMolotov == 5)
        {
            capacityCost = 0;
        }

        //Radius cost
        if (molotovRadius == 12)
        {
            // Radius grows by 1 from 12 to 17 over five paid steps, priced at 100, 200, 400, 800
            // and 1600.
            radiusCost = 100;
        }
        if (molotovRadius == 13)
        {
            radiusCost = 200;
        }
        if (molotovRadius == 14)
        {
            radiusCost = 400;
        }
        if (molotovRadius == 15)
        {
            radiusCost = 800;
        }
        if (molotovRadius == 16)
        {
            radiusCost = 1600;
        }
        if (molotovRadius == 17)
        {
            radiusCost = 0;
        }


        //Update texts//

        // costs
        if (shootPowerCost_text == null)
        { return; }
        // Cost labels are rewritten every frame, which is how a new price shows up one frame after
        // a purchase. As in Start, the first unassigned label ends the method, but by then all
        // prices above have already been set.
        shootPowerCost_text.GetComponent<Text>().text = shootPowerCost.ToString();

        if (maxAmmoCost_text == null)
        { return; }
        maxAmmoCost_text.GetComponent<Text>().text = maxAmmoCost.ToString();

        if (rateOfFireCost_text == null)
        { return; }
        rateOfFireCost_text.GetComponent<Text>().text = rateOfFireCost.ToString();

        if (m_ExplosivePowerCost_text == null)
        { return; }
        m_ExplosivePowerCost_text.GetComponent<Text>().text = explosivePowerCost.ToString();

        if (m_CapacityCost_text == null)
        { return; }
        m_CapacityCost_text.GetComponent<Text>().text = capacityCost.ToString();

        if (m_ExplosiveRadiusCost_text == null)
        { return; }
        m_ExplosiveRadiusCost_text.GetComponent<Text>().text = radiusCost.ToString();

    }



    //for victory page: collecting money
    public void GetMoney(int moneyAmount)
    {
        // Only the field and the saved key change here; the coin label is not refreshed. The
        // amount is added as given, with no sign or range check.
        currentMoney = currentMoney + moneyAmount;
        PlayerPrefs.SetInt("Money", currentMoney);

    }



    //Purchase_FirePower//
    public void Purchase_FirePower()
    {
        // At most one branch runs per call, so one click buys one step. Example: with shootPower
        // 50, price 100 and 250 coins, this branch raises power to 60 and leaves 150 coins. The
        // 300 price for the next step appears after the next Update.
        if (shootPower == 50 && currentMoney >= shootPowerCost)
        {
            shootPower = 60;
            PlayerPrefs.SetInt("shootPower", shootPower);
            // The new level is saved before the money changes. Both keys end up written inside the
            // same branch.
            shootPower_text.GetComponent<Text>().text = shootPower.ToString();

            currentMoney = currentMoney - shootPowerCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for text
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            // This still shows the price just paid, because shootPowerCost is not recomputed until
            // the next Update overwrites the label.
            shootPowerCost_text.GetComponent<Text>().text = shootPowerCost.ToString();

            PlayPurchase_SFX();
        }
        else if (shootPower == 60 && currentMoney >= shootPowerCost)
        {
            shootPower = 70;
            PlayerPrefs.SetInt("shootPower", shootPower);
            shootPower_text.GetComponent<Text>().text = shootPower.ToString();

            currentMoney = currentMoney - shootPowerCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for text
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            shootPowerCost_text.GetComponent<Text>().text = shootPowerCost.ToString();

            PlayPurchase_SFX();
        }
        else if (shootPower == 70 && currentMoney >= shootPowerCost)
        {
            shootPower = 80;
            PlayerPrefs.SetInt("shootPower", shootPower);
            shootPower_text.GetComponent<Text>().text = shootPower.ToString();

            currentMoney = currentMoney - shootPowerCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for text
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            shootPowerCost_text.GetComponent<Text>().text = shootPowerCost.ToString();

            PlayPurchase_SFX();
        }
        else if (shootPower == 80 && currentMoney >= shootPowerCost)
        {
            shootPower = 90;
            PlayerPrefs.SetInt("shootPower", shootPower);
            shootPower_text.GetComponent<Text>().text = shootPower.ToString();

            currentMoney = currentMoney - shootPowerCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for text
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            shootPowerCost_text.GetComponent<Text>().text = shootPowerCost.ToString();

            PlayPurchase_SFX();
        }
        else if (shootPower == 90 && currentMoney >= shootPowerCost)
        {
            shootPower = 100;
            PlayerPrefs.SetInt("shootPower", shootPower);
            shootPower_text.GetComponent<Text>().text = shootPower.ToString();

            currentMoney = currentMoney - shootPowerCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for text
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            shootPowerCost_text.GetComponent<Text>().text = shootPowerCost.ToString();
            PlayPurchase_SFX();
        }
        else if (shootPower == 100)
        {
            // At the top level the click is refused whatever the balance, and a message is logged.
            RefuseToBuy_SFX();
            Debug.Log("you cant upgrade any more");

        }
        else if(shootPower < 100)
        {
            // Reached only below the top level. A short balance gets the refusal sound. A level
            // missing from the table with enough coins matches no branch and has no effect.
            if(currentMoney < shootPowerCost)
            {
                RefuseToBuy_SFX();
            }
        }
    }


    //Purchase_ClipCapacity//

    public void Purchase_ClipCapacity()
    {
        // Follows the same pattern as Purchase_FirePower: one step per call, from 7 to 10, 13, 16
        // and 19. It charges the price Update set for the current size; for example, 500 coins
        // takes the clip from 7 to 10.
        if (maxAmmo == 7 && currentMoney >= maxAmmoCost)
        {
            maxAmmo = 10;
            PlayerPrefs.SetInt("maxAmmo", maxAmmo);
            maxAmmo_text.GetComponent<Text>().text = maxAmmo.ToString();

            currentMoney = currentMoney - maxAmmoCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            maxAmmoCost_text.GetComponent<Text>().text = maxAmmoCost.ToString();

            PlayPurchase_SFX();
        }

        else if (maxAmmo == 10 && currentMoney >= maxAmmoCost)
        {
            maxAmmo = 13;
            PlayerPrefs.SetInt("maxAmmo", maxAmmo);
            maxAmmo_text.GetComponent<Text>().text = maxAmmo.ToString();

            currentMoney = currentMoney - maxAmmoCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            maxAmmoCost_text.GetComponent<Text>().text = maxAmmoCost.ToString();

            PlayPurchase_SFX();
        }
        else if (maxAmmo == 13 && currentMoney >= maxAmmoCost)
        {
            maxAmmo = 16;
            PlayerPrefs.SetInt("maxAmmo", maxAmmo);
            maxAmmo_text.GetComponent<Text>().text = maxAmmo.ToString();

            currentMoney = currentMoney - maxAmmoCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            maxAmmoCost_text.GetComponent<Text>().text = maxAmmoCost.ToString();

            PlayPurchase_SFX();
        }
        else if (maxAmmo == 16 && currentMoney >= maxAmmoCost)
        {
            maxAmmo = 19;
            PlayerPrefs.SetInt("maxAmmo", maxAmmo);
            maxAmmo_text.GetComponent<Text>().text = maxAmmo.ToString();

            currentMoney = currentMoney - maxAmmoCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            maxAmmoCost_text.GetComponent<Text>().text = maxAmmoCost.ToString();

            PlayPurchase_SFX();
        }
        else if (maxAmmo == 19)
        {
            RefuseToBuy_SFX();
            Debug.Log("you cant upgrade any more");

        }
        else if (maxAmmo < 19)
        {
            if (currentMoney < maxAmmoCost)
            {
                RefuseToBuy_SFX();
            }
        }
    }


    //Purchase_RateOfFire//

    public void Purchase_RateOfFire()
    {
        // Steps the value down by 0.1, from 0.8 to 0.4, one step per call. The steps cost 100,
        // 350, 1000 and 2500, which is 3950 for all four.
        if (rateOfFire == 0.8f && currentMoney >= rateOfFireCost)
        {
            // Assigns the literal rather than subtracting 0.1. This keeps the stored value exactly
            // equal to the literals that Update and these checks compare against.
            rateOfFire = 0.7f;
            PlayerPrefs.SetFloat("rateOfFire", rateOfFire);

            currentMoney = currentMoney - rateOfFireCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            rateOfFire_text.GetComponent<Text>().text = rateOfFire.ToString();
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            rateOfFireCost_text.GetComponent<Text>().text = rateOfFireCost.ToString();

            PlayPurchase_SFX();
        }
        else if (rateOfFire == 0.7f && currentMoney >= rateOfFireCost)
        {
            rateOfFire = 0.6f;
            PlayerPrefs.SetFloat("rateOfFire", rateOfFire);

            currentMoney = currentMoney - rateOfFireCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            rateOfFire_text.GetComponent<Text>().text = rateOfFire.ToString();
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            rateOfFireCost_text.GetComponent<Text>().text = rateOfFireCost.ToString();

            PlayPurchase_SFX();
        }
        else if (rateOfFire == 0.6f && currentMoney >= rateOfFireCost)
        {
            rateOfFire = 0.5f;
            PlayerPrefs.SetFloat("rateOfFire", rateOfFire);

            currentMoney = currentMoney - rateOfFireCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            rateOfFire_text.GetComponent<Text>().text = rateOfFire.ToString();
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            rateOfFireCost_text.GetComponent<Text>().text = rateOfFireCost.ToString();

            PlayPurchase_SFX();
        }

        else if (rateOfFire == 0.5f && currentMoney >= rateOfFireCost)
        {
            rateOfFire = 0.4f;
            PlayerPrefs.SetFloat("rateOfFire", rateOfFire);

            currentMoney = currentMoney - rateOfFireCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            rateOfFire_text.GetComponent<Text>().text = rateOfFire.ToString();
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            rateOfFireCost_text.GetComponent<Text>().text = rateOfFireCost.ToString();

            PlayPurchase_SFX();
        }
        else if (rateOfFire == 0.4f)
        {
            // The top value 0.4 refuses and logs, matching the other weapon upgrades.
            RefuseToBuy_SFX();
            Debug.Log("you cant upgrade any more");

        }
        else if (rateOfFire > 0.4f)
        {
            // The guard is greater-than because smaller values are the upgraded direction for this
            // stat.
            if (currentMoney < rateOfFireCost)
            {
                RefuseToBuy_SFX();
            }
        }

    }



    //Muloltov screen     


    //Purchase_ExplosivePower//

    public void Purchase_ExplosivePower()
    {

        // Raises molotovPower by 10 per step from 20 to 60, charging the price Update set for the
        // current level. Example: 100 coins takes it from 20 to 30, and 300 from 30 to 40.
        if (molotovPower == 20 && currentMoney >= explosivePowerCost)
        {
            molotovPower = 30;
            PlayerPrefs.SetInt("molotovPower", molotovPower);

            currentMoney = currentMoney - explosivePowerCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            m_ExplosivePower_text.GetComponent<Text>().text = molotovPower.ToString();
            m_ExplosivePowerCost_text.GetComponent<Text>().text = explosivePowerCost.ToString();

            PlayPurchase_SFX();
        }
        else if (molotovPower == 30 && currentMoney >= explosivePowerCost)
        {
            molotovPower = 40;
            PlayerPrefs.SetInt("molotovPower", molotovPower);

            currentMoney = currentMoney - explosivePowerCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            m_ExplosivePower_text.GetComponent<Text>().text = molotovPower.ToString();
            m_ExplosivePowerCost_text.GetComponent<Text>().text = explosivePowerCost.ToString();

            PlayPurchase_SFX();
        }
        else if (molotovPower == 40 && currentMoney >= explosivePowerCost)
        {
            molotovPower = 50;
            PlayerPrefs.SetInt("molotovPower", molotovPower);

            currentMoney = currentMoney - explosivePowerCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            m_ExplosivePower_text.GetComponent<Text>().text = molotovPower.ToString();
            m_ExplosivePowerCost_text.GetComponent<Text>().text = explosivePowerCost.ToString();

            PlayPurchase_SFX();
        }
        else if (molotovPower == 50 && currentMoney >= explosivePowerCost)
        {
            molotovPower = 60;
            PlayerPrefs.SetInt("molotovPower", molotovPower);

            currentMoney = currentMoney - explosivePowerCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            m_ExplosivePower_text.GetComponent<Text>().text = molotovPower.ToString();
            m_ExplosivePowerCost_text.GetComponent<Text>().text = explosivePowerCost.ToString();

            PlayPurchase_SFX();
        }
        else if (molotovPower == 60)
        {
            // At 60 the click is refused without the log message that the weapon upgrades write.
            RefuseToBuy_SFX();
        }
        else if (molotovPower < 60)
        {
            if (currentMoney < explosivePowerCost)
            {
                RefuseToBuy_SFX();
            }
        }
    }

    //Purchase_MolotovCapacity//

    public void Purchase_MolotovCapacity()
    {
        // Adds one molotov slot per call, from 1 up to 5, using the same check, deduct, save and
        // label order as the other purchases.
        if (maxMolotov == 1 && currentMoney >= capacityCost)
        {
            maxMolotov = 2;
            PlayerPrefs.SetInt("maxMolotov", maxMolotov);

            currentMoney = currentMoney - capacityCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            /////for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            m_Capacity_text.GetComponent<Text>().text = maxMolotov.ToString();
            m_CapacityCost_text.GetComponent<Text>().text = capacityCost.ToString();

            PlayPurchase_SFX();
        }
        else if (maxMolotov == 2 && currentMoney >= capacityCost)
        {
            maxMolotov = 3;
            PlayerPrefs.SetInt("maxMolotov", maxMolotov);

            currentMoney = currentMoney - capacityCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            /////for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            m_Capacity_text.GetComponent<Text>().text = maxMolotov.ToString();
            m_CapacityCost_text.GetComponent<Text>().text = capacityCost.ToString();

            PlayPurchase_SFX();
        }
        else if (maxMolotov == 3 && currentMoney >= capacityCost)
        {
            maxMolotov = 4;
            PlayerPrefs.SetInt("maxMolotov", maxMolotov);

            currentMoney = currentMoney - capacityCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            /////for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            m_Capacity_text.GetComponent<Text>().text = maxMolotov.ToString();
            m_CapacityCost_text.GetComponent<Text>().text = capacityCost.ToString();

            PlayPurchase_SFX();
        }
        else if (maxMolotov == 4 && currentMoney >= capacityCost)
        {
            maxMolotov = 5;
            PlayerPrefs.SetInt("maxMolotov", maxMolotov);

            currentMoney = currentMoney - capacityCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            /////for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            m_Capacity_text.GetComponent<Text>().text = maxMolotov.ToString();
            m_CapacityCost_text.GetComponent<Text>().text = capacityCost.ToString();

            PlayPurchase_SFX();
        }
        else if (maxMolotov == 5)
        {
            // At capacity 5 the click is refused, whatever the balance.
            RefuseToBuy_SFX();
        }
        else if (maxMolotov < 5)
        {
            if (currentMoney < capacityCost)
            {
                RefuseToBuy_SFX();
            }
        }
    }

    //Purchase_ExplosiveRadius//

    public void Purchase_ExplosiveRadius()
    {
        // Five steps from radius 12 to 17, priced by Update at 100, 200, 400, 800 and 1600. Buying
        // all of them costs 3100 coins.
        if (molotovRadius == 12 && currentMoney >= radiusCost)
        {
            molotovRadius = 13;
            PlayerPrefs.SetInt("molotovRadius", molotovRadius);

            currentMoney = currentMoney - radiusCost;
            PlayerPrefs.SetInt("Money", currentMoney);

            //for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            m_ExplosiveRadius_text.GetComponent<Text>().text = molotovRadius.ToString();
            m_ExplosiveRadiusCost_text.GetComponent<Text>().text = radiusCost.ToString();

            PlayPurchase_SFX();
        }
        else if (molotovRadius == 13 && currentMoney >= radiusCost)
        {
            molotovRadius = 14;
            PlayerPrefs.SetInt("molotovRadius", molotovRadius);

            currentMoney = currentMoney - radiusCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            m_ExplosiveRadius_text.GetComponent<Text>().text = molotovRadius.ToString();
            m_ExplosiveRadiusCost_text.GetComponent<Text>().text = radiusCost.ToString();

            PlayPurchase_SFX();
        }
        else if (molotovRadius == 14 && currentMoney >= radiusCost)
        {
            molotovRadius = 15;
            PlayerPrefs.SetInt("molotovRadius", molotovRadius);

            currentMoney = currentMoney - radiusCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            m_ExplosiveRadius_text.GetComponent<Text>().text = molotovRadius.ToString();
            m_ExplosiveRadiusCost_text.GetComponent<Text>().text = radiusCost.ToString();

            PlayPurchase_SFX();
        }
        else if (molotovRadius == 15 && currentMoney >= radiusCost)
        {
            molotovRadius = 16;
            PlayerPrefs.SetInt("molotovRadius", molotovRadius);

            currentMoney = currentMoney - radiusCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            m_ExplosiveRadius_text.GetComponent<Text>().text = molotovRadius.ToString();
            m_ExplosiveRadiusCost_text.GetComponent<Text>().text = radiusCost.ToString();

            PlayPurchase_SFX();
        }
        else if (molotovRadius == 16 && currentMoney >= radiusCost)
        {
            molotovRadius = 17;
            PlayerPrefs.SetInt("molotovRadius", molotovRadius);

            currentMoney = currentMoney - radiusCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();
            m_ExplosiveRadius_text.GetComponent<Text>().text = molotovRadius.ToString();
            m_ExplosiveRadiusCost_text.GetComponent<Text>().text = radiusCost.ToString();

            PlayPurchase_SFX();
        }
        else if (molotovRadius == 17)
        {
            // At radius 17 the click is refused, whatever the balance.
            RefuseToBuy_SFX();
        }
        else if (molotovRadius < 17)
        {
            if (currentMoney < radiusCost)
            {
                RefuseToBuy_SFX();
            }
        } 
    }

    //Purchase_Vest//
    public void Purchase_Vest()
    {
        // Any vest health below 100, including a partly worn vest, is refilled to 100 for the
        // fixed 150 coins. Example: 40 health and 200 coins become 100 health and 50 coins.
        if (currentVestHealth < 100 && currentMoney >= vestCost)
        {
            // Saved before the field is set; both end at 100 within this branch.
            PlayerPrefs.SetFloat("currentVestHealth", 100);

            currentMoney = currentMoney - vestCost;
            PlayerPrefs.SetInt("Money", currentMoney);
            //for texts
            currentMoney_text.GetComponent<Text>().text = currentMoney.ToString();

            currentVestHealth = 100;
            vestHealth_text.GetComponent<Text>().text = currentVestHealth.ToString();

            PlayPurchase_SFX();

            if (vestHealth_text == null)
            { return; }
            vestHealth_text.GetComponent<Text>().text = currentVestHealth.ToString();
        }
        else if (currentVestHealth == 100)
        {
            // A full vest refuses. A value above 100 matches no branch and does nothing.
            RefuseToBuy_SFX();
        }
        else if (currentVestHealth < 100)
        {
            if (currentMoney < vestCost)
            {
                RefuseToBuy_SFX();
            }
        }
    }


    //SFX//

    void PlayPurchase_SFX()
    {
        // Clones the prefab into the scene. This class keeps no reference to the clone, so each
        // purchase leaves its own instance for the prefab to manage.
        Instantiate(coin_SFX);
    }

    void RefuseToBuy_SFX()
    {
        // Clones the refusal prefab on each refused click, in the same way as PlayPurchase_SFX.
        Instantiate(refuse_SFX);


    }


    /// <summary>
    /// Writes every save key back to its starting value, including the level progress, then reads
    /// the keys again, so the open shop shows and spends the reset stats and coins.
    /// </summary>
    public void RestGameSave()
    {
        // levelReached is the one key here that Awake and Start do not read back.
        PlayerPrefs.SetInt("levelReached", 1); 

        PlayerPrefs.SetInt("Money", 0);
        PlayerPrefs.SetInt("maxAmmo", 7);
        PlayerPrefs.SetInt("shootPower", 50);
        PlayerPrefs.SetFloat("rateOfFire", 0.8f);

        PlayerPrefs.SetInt("maxMolotov", 1);
        PlayerPrefs.SetInt("molotovPower", 20);
        PlayerPrefs.SetInt("molotovRadius", 12);

        PlayerPrefs.SetFloat("maxHealth", 100f);
        PlayerPrefs.SetFloat("maxVestHealth", 100f);
        PlayerPrefs.SetFloat("currentVestHealth", 0);

        // Called as ordinary methods: Awake reloads the stats and Start rereads Money and rewrites
        // the labels. The next Update then recomputes every price from the reset levels. vestCost
        // needs no reset, since it is never saved or changed.
        Awake();
        Start();
    }
}
