using UnityEngine;

/// <summary>
/// Holds the achievement counters. Each setter compares the old and new values and raises that
/// achievement's event only on the change that reaches its threshold.
/// </summary>
public class AchievementManager : MonoBehaviour
{
    // A delegate type for hooking up to players earning achievements.
    public delegate void AchievementEarnedHandler ();
    // An event that clients can use to be notified whenever a Gem is collected (for example, to play a sound and display an achievement).
    public event AchievementEarnedHandler AchievementGemsCollectedEarned;
    // An event that clients can use to be notified whenever a player has earned money (for example, to play a sound and display an achievement).
    public event AchievementEarnedHandler AchievementMoneyEarnedEarned;
    // An event that clients can use to be notified whenever a Jewel has been forged (for example, to play a sound and display an achievement).
    public event AchievementEarnedHandler AchievementJewelsForgedEarned;
    // An event that clients can use to be notified whenever a Troll was chased away from the village (for example, to play a sound and display an achievement).
    public event AchievementEarnedHandler AchievementTrollKillsEarned;
    // An event that clients can use to be notified whenever a Debris was removed (for example, to play a sound and display an achievement).
    public event AchievementEarnedHandler AchievementDebrisRemovedEarned;
    // An event that clients can use to be notified whenever a player has fired a bunch of gems in a night period (for example, to play a sound and display an achievement).
    public event AchievementEarnedHandler AchievementGemsUsedInNightEarned;
    // An event that clients can use to be notified whenever a player has earned a certain amount of money in a night period (for example, to play a sound and display an achievement).
    public event AchievementEarnedHandler AchievementMoneyEarnedInNightEarned;
    // An event that clients can use to be notified whenever a player has survived a bunch of days without losing a dragon.
    public event AchievementEarnedHandler AchievementNoDragonDeathInDaysEarned;
    // An event that clients can use to be notified whenever a population level in the village has been reached.
    public event AchievementEarnedHandler AchievementCavePopulationEarned;
    // An event that clients can use to be notified whenever a player has chained several consecutive heroes.
    public event AchievementEarnedHandler AchievementHeroesChainedInRowEarned;
    // An event that clients can use to be notified whenever the Rainbow Worm has been found.
    public event AchievementEarnedHandler AchievementWormFoundEarned;
    // An event that clients can use to be notified whenever the game has been completed.
    public event AchievementEarnedHandler AchievementGameCompletedEarned;
    
    
    private static AchievementManager instance = null;
    
    /// <summary>
    /// Finds the scene instance the first time and caches it. If there is none, it logs an error
    /// and returns null, and it searches again on the next call.
    /// </summary>
    public static AchievementManager GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType(typeof(AchievementManager)) as AchievementManager;
            if (instance == null)
            {
                Debug.LogError("No AchievementManager found!");
            }
        }
        
        return instance;
    }
    

    // In-game tracked parameters for achievements.
    private int gemsCollected;
    private int moneyEarned;
    private int jewelsForged;
    private int trollKills;
    private int debrisRemoved;
    /// <summary>
    /// The once-only achievements keep an explicit flag because their counters can fall and rise
    /// again. For example, gemsUsedInNight going 0 to 30 fires and sets the flag, and a later 0 to
    /// 30 fires nothing.
    /// </summary>
    public bool gemsUsedInNightAlreadyEarned;
	private int gemsUsedInNight;
	public bool moneyEarnedInNightAlreadyEarned;
	private int moneyEarnedInNight;
	//If the player survivs noDragonDeathInDays Nights without losing a dragon, they'll earn the achievement.
    private int noDragonDeathInDays = -1;
    public bool noDragonDeathInDaysAlreadyEarned;
	public bool cavePopulationAlreadyEarned;
	private int cavePopulation;
	public bool heroesChainedInRowAlreadyEarned;
	private int heroesChainedInRow;
	private bool wormFound;
	private bool gameCompleted;

    // Configurable game parameters.
    public int gemCollectedAchievement = 100;
    public int moneyEarnedAchievement = 1000;
    public int jewelsForgedAchievement = 50;
    public int trollKillsAchievement = 20;
    public int debrisRemovedAchievement = 30;
    public int gemsUsedInNightAchievement = 30;
    public int moneyEarnedInNightAchievement = 100;
    public int noDragonDeathInDaysAchievement = 10;
    public int cavePopulationAchievement = 15;
    public int heroesChainedInRowAchievement = 8;
    
    /// <summary>
    /// The cumulative achievements have no flag and their earned state is derived from the counter.
    /// Lowering a counter below its threshold and raising it again fires the event a second time,
    /// for example 100, 50, 100 fires twice.
    /// </summary>
    public bool AchievementGemsCollectedAlreadyEarned
    {
        get { return GemsCollected >= gemCollectedAchievement; }
    }
    
    public bool AchievementMoneyEarnedAlreadyEarned
    {
        get { return MoneyEarned >= moneyEarnedAchievement; }
    }
    
    public bool AchievementJewelsForgedAlreadyEarned
    {
        get { return JewelsForged >= jewelsForgedAchievement; }
    }
    
    public bool AchievementTrollKillsAlreadyEarned
    {
        get { return TrollKills >= trollKillsAchievement; }
    }
    
    public bool AchievementDebrisRemovedAlreadyEarned
    {
        get { return DebrisRemoved >= debrisRemovedAchievement; }
    }
    
    public bool AchievementGemsUsedInNightAlreadyEarned
    {
        get { return gemsUsedInNightAlreadyEarned; }
    }
    
    public bool AchievementMoneyEarnedInNightAlreadyEarned
    {
        get { return moneyEarnedInNightAlreadyEarned; }
    }
    
    public bool AchievementNoDragonDeathAlreadyEarned
    {
        get { return noDragonDeathInDaysAlreadyEarned; }
    }
    
    public bool AchievementCavePopulationAlreadyEarned
    {
        get { return cavePopulationAlreadyEarned; }
    }
    
    public bool AchievementHeroesChainedInRowAlreadyEarned
    {
        get { return heroesChainedInRowAlreadyEarned; }
    }
    
	public bool AchievementWormFoundAlreadyEarned
	{
		get { return WormFound; }
	}

    public bool AchievementGameCompletedAlreadyEarned
    {
        get { return GameCompleted; }
    }

    /// <summary>
    /// Setting a value equal to or above the threshold when it was already there raises nothing,
    /// because only the crossing counts.
    /// </summary>
    public int GemsCollected
    {
        get { return gemsCollected; }
        set
        {
            int oldValue = gemsCollected;
            gemsCollected = value;
            CheckForGemCollectedAchievement(oldValue, gemsCollected);
        }
    }
    
    public int MoneyEarned
    {
        get { return moneyEarned; }
        set
        {
            int oldValue = moneyEarned;
            moneyEarned = value;
            CheckForMoneyEarnedAchievement(oldValue, moneyEarned);
        }
    }
    
    public int JewelsForged
    {
        get { return jewelsForged; }
        set
        {
            int oldValue = jewelsForged;
            jewelsForged = value;
            CheckForJewelsForgedAchievement(oldValue, jewelsForged);
        }
    }
    
    public int TrollKills
    {
        get { return trollKills; }
        set
        {
            int oldValue = trollKills;
            trollKills = value;
            CheckForTrollKillsAchievement(oldValue, trollKills);
        }
    }

    public int DebrisRemoved
    {
        get { return debrisRemoved; }
        set
        {
            int oldValue = debrisRemoved;
            debrisRemoved = value;
            CheckForDebrisRemovedAchievement(oldValue, debrisRemoved);
        }
    }
    
    public int GemsUsedInNight
    {
        get { return gemsUsedInNight; }
        set
        {
            int oldValue = gemsUsedInNight;
            gemsUsedInNight = value;
            CheckForGemsUsedInNightAchievement(oldValue, gemsUsedInNight);
        }
    }
    
    public int MoneyEarnedInNight
    {
        get { return moneyEarnedInNight; }
        set
        {
            int oldValue = moneyEarnedInNight;
            moneyEarnedInNight = value;
            CheckForMoneyEarnedInNightAchievement(oldValue, moneyEarnedInNight);
        }
    }
    
    public int NoDragonDeathInDays
    {
        get { return noDragonDeathInDays; }
        set
        {
            int oldValue = noDragonDeathInDays;
            noDragonDeathInDays = value;
            CheckForNoDragonDeathInDaysAchievement(oldValue, noDragonDeathInDays);
        }
    }
    
    public int CavePopulation
    {
        get { return cavePopulation; }
        set
        {
            int oldValue = cavePopulation;
            cavePopulation = value;
            CheckForCavePopulationAchievement(oldValue, cavePopulation);
        }
    }
    
    public int HeroesChainedInRow
    {
        get { return heroesChainedInRow; }
        set
        {
            int oldValue = heroesChainedInRow;
            heroesChainedInRow = value;
            CheckForHeroesChainedInRowAchievement(oldValue, heroesChainedInRow);
        }
    }

	public bool WormFound
	{
		get { return wormFound; }
		set
		{
			bool oldValue = wormFound;
			wormFound = value;
			CheckForWormFoundAchievement(oldValue, wormFound);
		}
	}

    public bool GameCompleted
    {
        get { return gameCompleted; }
        set
        {
            bool oldValue = gameCompleted;
            gameCompleted = value;
            CheckForGameCompletedAchievement(oldValue, gameCompleted);
        }
    }

    // Some functions are here to avoid a repetition of programming very similar logic for all achievement types.
    
    private void CheckForGemCollectedAchievement(int oldValue, int newValue)
    {
        // A crossing with no subscribers raises nothing and is not replayed. The earned property
        // still reports true because it reads the counter.
        if (EarnedAchievementNow(gemCollectedAchievement, oldValue, newValue) && AchievementGemsCollectedEarned != null)
        {
            AchievementGemsCollectedEarned();
        }
    }
    
    private void CheckForMoneyEarnedAchievement(int oldValue, int newValue)
    {
        if (EarnedAchievementNow(moneyEarnedAchievement, oldValue, newValue) && AchievementMoneyEarnedEarned != null)
        {
            AchievementMoneyEarnedEarned();
        }
    }
    
    private void CheckForJewelsForgedAchievement(int oldValue, int newValue)
    {
        if (EarnedAchievementNow(jewelsForgedAchievement, oldValue, newValue) && AchievementJewelsForgedEarned != null)
        {
            AchievementJewelsForgedEarned();
        }
    }
    
    private void CheckForTrollKillsAchievement(int oldValue, int newValue)
    {
        if (EarnedAchievementNow(trollKillsAchievement, oldValue, newValue) && AchievementTrollKillsEarned != null)
        {
            AchievementTrollKillsEarned();
        }
    }

    private void CheckForDebrisRemovedAchievement(int oldValue, int newValue)
    {
        if (EarnedAchievementNow(debrisRemovedAchievement, oldValue, newValue) && AchievementDebrisRemovedEarned != null)
        {
            AchievementDebrisRemovedEarned();
        }
    }
    
    private void CheckForGemsUsedInNightAchievement(int oldValue, int newValue)
    {
        // The flag is set before the subscriber check, so a crossing with no listeners still marks
        // the achievement earned and it can never be shown afterwards.
        if (!gemsUsedInNightAlreadyEarned && EarnedAchievementNow(gemsUsedInNightAchievement, oldValue, newValue))
        {
            gemsUsedInNightAlreadyEarned = true;
            if (AchievementGemsUsedInNightEarned != null)
            {
                AchievementGemsUsedInNightEarned();
            }
        }
    }
    
    private void CheckForMoneyEarnedInNightAchievement(int oldValue, int newValue)
    {
        if (!moneyEarnedInNightAlreadyEarned && EarnedAchievementNow(moneyEarnedInNightAchievement, oldValue, newValue))
        {
            moneyEarnedInNightAlreadyEarned = true;
            if (AchievementMoneyEarnedInNightEarned != null)
            {
                AchievementMoneyEarnedInNightEarned();
            }
        }
    }
    
    private void CheckForNoDragonDeathInDaysAchievement(int oldValue, int newValue)
    {
        // NoDragonDeathInDays starts at -1, so the first crossing needs a rise from below 10 to at
        // least 10 (default threshold).
        if (!noDragonDeathInDaysAlreadyEarned && EarnedAchievementNow(noDragonDeathInDaysAchievement, oldValue, newValue))
        {
            noDragonDeathInDaysAlreadyEarned = true;
            if (AchievementNoDragonDeathInDaysEarned != null)
            {
                AchievementNoDragonDeathInDaysEarned();
            }
        }
    }
    
    private void CheckForCavePopulationAchievement(int oldValue, int newValue)
    {
        if (!cavePopulationAlreadyEarned && EarnedAchievementNow(cavePopulationAchievement, oldValue, newValue))
        {
            cavePopulationAlreadyEarned = true;
            if (AchievementCavePopulationEarned != null)
            {
                AchievementCavePopulationEarned();
            }
        }
    }
    
    private void CheckForHeroesChainedInRowAchievement(int oldValue, int newValue)
    {
        if (!heroesChainedInRowAlreadyEarned && EarnedAchievementNow(heroesChainedInRowAchievement, oldValue, newValue))
        {
            heroesChainedInRowAlreadyEarned = true;
            if (AchievementHeroesChainedInRowEarned != null)
            {
                AchievementHeroesChainedInRowEarned();
            }
        }
    }

	private void CheckForWormFoundAchievement(bool oldValue, bool newValue)
	{
		if (EarnedAchievementNow(oldValue, newValue) && AchievementWormFoundEarned != null)
		{
			AchievementWormFoundEarned();
		}
	}
    
    private void CheckForGameCompletedAchievement(bool oldValue, bool newValue)
    {
        if (EarnedAchievementNow(oldValue, newValue) && AchievementGameCompletedEarned != null)
        {
            AchievementGameCompletedEarned();
        }
    }
    
    /// <summary>
    /// With a threshold of 100: 99 to 100 is true, 50 to 120 is true because jumping past counts,
    /// 100 to 150 is false, and 120 to 99 is false.
    /// </summary>
    private bool EarnedAchievementNow(int achievementValue, int oldValue, int newValue)
    {
        return (oldValue < achievementValue && newValue >= achievementValue);
    }

    /// <summary>
    /// Only a false to true change counts, so setting true twice raises the event once.
    /// </summary>
    private bool EarnedAchievementNow(bool oldValue, bool newValue)
    {
        return (!oldValue && newValue);
    }
    
    #region Function To Clear all variables
    
    /// <summary>
    /// Writes the fields directly rather than through the setters, so clearing never raises an
    /// event. Afterwards every achievement can be earned again.
    /// </summary>
    public void Clear()
    {
        gemsCollected = 0;
        moneyEarned = 0;
        jewelsForged = 0;
        trollKills = 0;
        debrisRemoved = 0;
        gemsUsedInNightAlreadyEarned = false;
        gemsUsedInNight = 0;
        moneyEarnedInNightAlreadyEarned = false;
        moneyEarnedInNight = 0;
        noDragonDeathInDaysAlreadyEarned = false;
        // Keep this value matching the field initializer so a cleared manager behaves like a fresh
        // one.
        noDragonDeathInDays = -1;
        cavePopulationAlreadyEarned = false;
        cavePopulation = 0;
        heroesChainedInRowAlreadyEarned = false;
        heroesChainedInRow = 0;
		wormFound = false;
		gameCompleted = false;
    }

    #endregion
}
