/*
 * Holds one spinner's upgradeable stats, its next increments, its upgrade cost and level, its
 * equip and unlock flags, and its price. Prefrences saves and loads these through the get and set
 * pairs. Upgrade_Spinner adds each increment and rolls new increments. It then raises the cost and
 * level requirement, caps the stats at 100 and sends the result to the UI through Game_Manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spinner : MonoBehaviour {

    public int inertia, inertia_next, damping, damping_next, coin, coin_next, maxSpeed, coinToUpgrade;
    public int levelToUpgrade = 1;
    public bool isEquip, isUnlock;
    public int price;
    /// <summary>
    /// Every Spinner's Awake overwrites this, so with several spinners it points to whichever one
    /// woke last.
    /// </summary>
    public static Spinner instance;
   
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    public void setInertial(int i)
    {
        inertia = i;
    }

    public int getInertial()
    {
        return inertia;
    }

    public void setInertial_next(int i)
    {
        inertia_next = i;
    }

    public int getInertial_next()
    {
        return inertia_next;
    }
    public void setDamping(int d)
    {
        damping = d;
    }

    public int getDamping()
    {
        return damping;
    }

    public void setDamping_next(int d)
    {
        damping_next = d;
    }

    public int getDamping_next()
    {
        return damping_next;
    }

    public void setCoin(int c)
    {
        coin = c;
    }

    public int getCoin()
    {
        return coin;
    }

    public void setCoin_next(int c)
    {
        coin_next = c;
    }

    public int getCoin_next()
    {
        return coin_next;
    }
    public void setMaxSpeed(int speed)
    {
        maxSpeed = speed;
    }

    public int getMaxSpeed()
    {
        return maxSpeed;
    }
    public void setLevelToUpgrade(int levelUpgrade)
    {
        levelToUpgrade = levelUpgrade;
    }

    public int getLevelToUpgrade()
    {
        return levelToUpgrade;
    }

    public void setCoinToUpgrade(int coin)
    {
        coinToUpgrade = coin;
    }

    public int getCoinToUpgrade()
    {
        return coinToUpgrade;
    }

    public void setIsEquip(bool equip)
    {
        isEquip = equip;
    }

    public bool getIsEquip()
    {
        return isEquip;
    }
    public void setIsUnlock(bool unlock)
    {
        isUnlock = unlock;
    }

    public bool getIsUnlock()
    {
        return isUnlock;
    }

    public void setPrice(int p)
    {
        price = p;
    }

    public int getPrice()
    {
        return price;
    }

    public void Upgrade_Spinner()
    {
        setInertial(getInertial() + getInertial_next());
        setDamping(getDamping() + getDamping_next());
        setCoin(getCoin() + getCoin_next());

        // The integer Random.Range excludes its upper bound, so each increment either stays the
        // same or grows by 1.
        setInertial_next(Random.Range(getInertial_next(), getInertial_next()+2));
        setDamping_next(Random.Range(getDamping_next(), getDamping_next() + 2));
        setCoin_next(Random.Range(getCoin_next(), getCoin_next() + 2));


        // Uses integer division: 250/2 is 125, /10 is 12, *10 is 120, so the cost becomes 370. Any
        // cost below 20 gives 0 here and never grows.
        setCoinToUpgrade(getCoinToUpgrade() + Mathf.RoundToInt(getCoinToUpgrade()/2 / 10) * 10);

        setLevelToUpgrade(getLevelToUpgrade() + 1);


        // Each stat is capped at 100, and its increment is zeroed so further upgrades add nothing.
        if (getInertial() >= 100)
        {
            setInertial(100);
            setInertial_next(0);
        }
        if (getDamping() >= 100)
        {
            setDamping(100);
            setDamping_next(0);
        }
        if (getCoin() >= 100)
        {
            setCoin(100);
            setCoin_next(0);
        }
        // Once all three stats are at 100, the upgrade cost drops to 0.
        if(getInertial() == 100 && getDamping() == 100 && getCoin() == 100)
        {
            setCoinToUpgrade(0);
        }
        // Sends the new values on to the UI through Game_Manager; nothing is saved here.
        Game_Manager.instance.Spinner_Property(getInertial(), getInertial_next(), getDamping(), getDamping_next(), getCoin(), getCoin_next(), getCoinToUpgrade(),getLevelToUpgrade(),getIsUnlock(),getIsEquip());
    }
}
