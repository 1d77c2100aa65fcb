/*
 * Runs the enemy waves. Update counts spawnCooldown down, spawns until counter reaches the level's
 * enemy count, and calls NextLevel once numberEnemyKilled equals that count. AutoDestroyEnemy
 * lowers counter so a lost enemy is spawned again, and BossSpawner.GenEnemy lowers
 * numberEnemyKilled so a boss must also die before the level ends. Levels 1–17 take type and count
 * from WaveEnemyInfo unless random mode is on; later levels use AutoGenEnemy and
 * GetNumEnemyRandom.
 */
using UnityEngine;
using System.Collections;

/*
 * class Spawner, inherit MonoBehaviour
 */
public class Spawner : MonoBehaviour
{
	// Array of prefab enemies
	public Transform[] spawnPoints;
    public GameObject[] enemies;
    private Vector3 spawnPosition;
    private Vector3 originalPosition;
    public float deltaXSpawn;
    private float deltaXOfSkillObject;
	// Player Object's transform component
    private Transform player;

    /// <summary>
    /// Enemies spawned so far in the current level; NextLevel resets it.
    /// </summary>
    public int counter;
    /// <summary>
    /// Kills in the current level; the level advances only when this exactly equals
    /// numEnemyInLevel.
    /// </summary>
    public int numberEnemyKilled;

    // Cooldown time between each spawn
    private float spawnCooldown;

	// Determine the time to it should be spawn <= every 5
	private float normalSpeed = 1.0f;
	private float fastSpeed1 = 1.2f;
    private float fastSpeed2 = 1.35f;
    private float fastSpeed3 = 1.5f;
    private float fastSpeed4 = 1.65f;

	/// <summary>
	/// Seconds between spawns within a level; LEVEL_SWITCH_COOLDOWN is the pause before the first
	/// spawn of a level below 15.
	/// </summary>
	private float SPAWN_COOLDOWN = 0.5f;
    private float LEVEL_SWITCH_COOLDOWN = 1.5f;

	public WaveEnemyInfo waveEnemyInfo;
    public static Spawner instance;
    
	// Contain current level of game
	private LevelSpawnDataControler currentLevel;
	
	#region Methods

	/*
	 * function Awake
	 * Call when game begin
	 * Return null
	 */
	void Awake()
	{
		instance = this;
		waveEnemyInfo = new WaveEnemyInfo();
	}

	/*
	 * function Start
	 * Call when game start
	 * Return null
	 */
	void Start()
	{
        // Declare new object that contain information of level
		currentLevel = new LevelSpawnDataControler(1, 5);
		// Needs PlayerController.Instance already set; Start runs only once this component is
		// enabled, which UIController does.
		player = PlayerController.Instance.transform;
		spawnCooldown = SPAWN_COOLDOWN;
        counter = 0;
        // Only the z of this vector is read here, and it becomes the z of every spawn position.
        originalPosition = new Vector3(transform.position.x, -1.33f, transform.position.z);
	}

	/*
	 * function Update
	 * Update in per frame
	 * Return null
	 */
	void Update()
	{
        // Decrement cooldown time, restart when it < 0, gen a new enemy
        if (spawnCooldown > 0)
        {
            spawnCooldown -= Time.deltaTime;
        }
        else if (counter < currentLevel.numEnemyInLevel)
        {
            LevelSpawnEnemy();
        }
        else if (numberEnemyKilled == currentLevel.numEnemyInLevel)
        {
            // Reached only once spawning is done; until kills match the count exactly, Update does
            // nothing.
            NextLevel();
        }
	}
    
	#endregion

    public void LevelSpawnEnemy()
    {
        // Random mode overrides the wave table at every level; each branch spawns one enemy and
        // then resets the cooldown to SPAWN_COOLDOWN.
        if (DataScript.Instance.IsEnableRandomMode())
        {
            AutoGenEnemy();
            spawnCooldown = SPAWN_COOLDOWN;
        }
        else if (currentLevel.numLevel <= 17)
        {
            int type = waveEnemyInfo.GetTypeEnemy(currentLevel.numLevel);
            // Values above 10 pack several single-digit types into one number, and ConvertType
            // decodes them.
            if (type > 10)
            {
                type = ConvertType(type);
            }
            GenEnemy(type);
            spawnCooldown = SPAWN_COOLDOWN;
        }
        else
        {
            AutoGenEnemy();
            spawnCooldown = SPAWN_COOLDOWN;
        }
    }

    public void AutoGenEnemy()
    {
        int type;
        float randomFloat = UnityEngine.Random.value;
        // Even levels draw types 1, 9, 3, 8, 5 with chances 20, 15, 25, 15, 25 percent; odd levels
        // draw 2, 6, 7, 9, 4 with 25, 25, 15, 10, 25 percent. E.g. a value of 0.5 on level 4 gives
        // type 3.
        if (currentLevel.numLevel % 2 == 0)
        {
            if (randomFloat < 0.2f)
            {
                type = 1;
            }else if (randomFloat < 0.35f)
            {
                type = 9;
            }
            else if (randomFloat < 0.6f)
            {
                type = 3;
            }
            else if (randomFloat < 0.75f)
            {
                type = 8;
            }
            else
            {
                type = 5;
            }
        }
        else
        {
            if (randomFloat < 0.25f)
            {
                type = 2;
            }
            else if (randomFloat < 0.5f)
            {
                type = 6;
            }
            else if (randomFloat < 0.65f)
            {
                type = 7;
            }
            else if (randomFloat < 0.75f)
            {
                type = 9;
            }
            else
            {
                type =  4;
            }
        }

        GenEnemy(type);
    }

	/*
	 * function GenEnemy
	 * Random spawn position and enemy, set speed for each level
	 * Return null
	 */
    public void GenEnemy(int type)
    {
        counter++;
        // Index 0 places the enemy to the player's right and sends it "right"; index 1 places it
        // to the left. Both take their height from spawnPoints[0].
        int spawnIndex = Random.Range(0, spawnPoints.Length);
        // object
        if (type == 6 || type == 7)
        {
            // Types 6 and 7 get a random horizontal offset between 3.5 and 4.17 instead of
            // deltaXSpawn.
            deltaXOfSkillObject = Random.Range(3.5f, 4.17f);
            if (spawnIndex == 0)
            {
                spawnPosition = new Vector3(player.position.x + deltaXOfSkillObject,
                                        spawnPoints[0].position.y,
                                        originalPosition.z);
            }
            else if (spawnIndex == 1)
            {
                spawnPosition = new Vector3(player.position.x - deltaXOfSkillObject,
                                        spawnPoints[0].position.y,
                                        originalPosition.z);
            }
        }
        // normal enemy
        else
        {
            if (spawnIndex == 0)
            {
                spawnPosition = new Vector3(player.position.x + deltaXSpawn,
                                        spawnPoints[0].position.y,
                                        originalPosition.z);
            }
            else if (spawnIndex == 1)
            {
                spawnPosition = new Vector3(player.position.x - deltaXSpawn,
                                        spawnPoints[0].position.y,
                                        originalPosition.z);
            }
        }

        // Types are 1-based, so type 3 instantiates enemies[2].
        GameObject newEnemy = 
            Instantiate(enemies[type - 1], spawnPosition, spawnPoints[spawnIndex].localRotation) as GameObject;
        newEnemy.SendMessage("SetSide", spawnIndex == 0 ? "right" : "left");
        SetSpeedForEnemy(newEnemy);
    }

    protected void SetSpeedForEnemy(GameObject newEnemy)
    {
        // Levels 1–10 get no multiplier; 11–15 get 1.2, 16–25 get 1.35, 26–35 get 1.5, and levels
        // above 35 get 1.65, because the last branch is reached only after the 26–35 band fails.
        int level = currentLevel.numLevel;
        if (level > 10 && level <= 15)
        {
            newEnemy.SendMessage("MulSpeed", fastSpeed1);
        }
        else if (level > 15 && level <= 25)
        {
            newEnemy.SendMessage("MulSpeed", fastSpeed2);
        }
        else if (level > 25 && level <= 35)
        {
            newEnemy.SendMessage("MulSpeed", fastSpeed3);
        }
        else if (level > 25)
        {
            newEnemy.SendMessage("MulSpeed", fastSpeed4);
        }
    }

	/*
	 * function SpawnObject, spawn a skill object, use for INTERMEDIAT_LEVEL
	 * @param int type, float timeMin, float timeMax
	 * @return IEnumerator, skill object
	 */
	IEnumerator SpawnObject(int type, float timeMin, float timeMax)
	{
		float delay = Random.Range(timeMin, timeMax);
		yield return new WaitForSeconds(delay);
        GenEnemy(type);
	}

    /*
     * function NextLevel, update level
     * Return null
     */
    public void NextLevel()
    {
        numberEnemyKilled = 0;
        int nextLevel = currentLevel.numLevel + 1;
        // The wave table covers levels 1–17; after that, counts come from GetNumEnemyRandom.
        if (nextLevel <= 17)
        {
            currentLevel = new LevelSpawnDataControler(nextLevel, waveEnemyInfo.GetNumEnemyInWave(nextLevel));
        }
        else
        {
            currentLevel = new LevelSpawnDataControler(nextLevel, GetNumEnemyRandom(nextLevel));
        }
        counter = 0;
        numberEnemyKilled = 0;
        // Pause before the new level's first spawn: 1.5 s below level 15, 1.0 s below 30,
        // otherwise 0.8 s.
        if (currentLevel.numLevel < 15)
        {
            spawnCooldown = LEVEL_SWITCH_COOLDOWN;
        }
        else if (currentLevel.numLevel < 30)
        {
            spawnCooldown = 1.0f;
        }
        else
        {
            spawnCooldown = 0.8f;
        }
    }

    /*
     * function GetCurrentLevel, return current level
     * @param null
     * @return int, current level
     */
    public int GetCurrentLevel()
    {
        return currentLevel.numLevel;
    }

    public int ConvertType(int type)
    {
        if (type < 100)
        {
            // Two-digit codes split into tens and units, e.g. 37 gives type1 3 and type2 7, passed
            // units first; the last argument is 1, 2 or 3.
            int type1 = type / 10;
            int type2 = type - type1 * 10;
            return currentLevel.GetRandomTypeInTwo(type2, type1, currentLevel.numEnemyInLevel, Random.Range(1, 4));
        }
        else
        {
            // Three-digit codes split by digit, e.g. 526 gives 5, 2 and 6, passed in reverse order
            // with extra random arguments of 1–2 and 2–3.
            int type1 = type / 100;
            int type2 = (type - type1 * 100) / 10;
            int type3 = type - type1 * 100 - type2 * 10;
            return currentLevel.GetRandomTypeInThree(type3, type2, type1, currentLevel.numEnemyInLevel, Random.Range(1, 3), Random.Range(2, 4));
        }
    }

    public int GetNumEnemyRandom(int numLevel)
    {
        if (numLevel < 30)
        {
            // Upper bounds are exclusive: 7 or 8 enemies below level 30, otherwise 10 or 11.
            return UnityEngine.Random.Range(7, 9);
        }
        return UnityEngine.Random.Range(10, 12);
    }

    public void KillEnemy()
    {
        numberEnemyKilled++;
    }

    public void AutoDestroyEnemy()
    {
        counter--;
    }
}
