using UnityEngine;

/*
 * class BossSpawner, inherit MonoBehaviour
 */
public class BossSpawner : MonoBehaviour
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
    // Cooldown time between each spawn
    private float spawnCooldown;
    // Singleton object
	public static BossSpawner instance;
    
    // Contain current level of game
	private LevelSpawnDataControler currentLevel;
    public GameObject redAlert;
    
	#region Methods

	/*
	 * function Awake
	 * Call when game begin
	 * Return null
	 */
	void Awake()
	{
		instance = this;
	}

	/*
	 * function Start
	 * Call when game start
	 * Return null
	 */
	void Start()
	{
		player = PlayerController.Instance.transform;
		// The y of -1.33 is kept here but only the z of this vector is used when spawning.
		originalPosition = new Vector3(transform.position.x, -1.33f, transform.position.z);
    }
    
    /// <summary>
    /// Shows the red alert, then spawns one enemy of the given type beside the player; type is
    /// 1-based, so type 1 picks enemies[0].
    /// </summary>
    public void GenEnemy(int type)
    {
        redAlert.SetActive(true);
        // The branches below set only indices 0 and 1; with a third spawn point the previous
        // spawnPosition would be reused.
        int spawnIndex = Random.Range(0, spawnPoints.Length);
        if (spawnIndex == 0)
        {
            // Both sides use spawnPoints[0] for height, so left and right spawns share one y.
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
        GameObject newEnemy =
            Instantiate(enemies[type - 1], spawnPosition, spawnPoints[spawnIndex].localRotation) as GameObject;
        newEnemy.SendMessage("SetSide", spawnIndex == 0 ? "right" : "left");
        // Cancels out in advance the kill this boss will add, so the wave count checked by Spawner
        // is not reached early.
        Spawner.instance.numberEnemyKilled--;
    }
	#endregion
}
