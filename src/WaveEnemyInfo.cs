/*
 * Loads per-level wave data under the name WaveEnemyInfo and answers enemy count and type lookups
 * by 1-based level.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaveEnemyInfo{

    List<Level> levels;

    public WaveEnemyInfo()
    {
        string fileName = "WaveEnemyInfo";
        levels = LevelContainer.Load(fileName).levels;
    }

    public int GetNumEnemyInWave(int level)
    {
        return levels[level - 1].num;
    }

    public int GetTypeEnemy(int level)
    {
        return levels[level - 1].type;
    }

}

public class Level
{
    public int id;
    public int num;
    /// <summary>
    /// Either a single enemy type or a packed multi-digit code that Spawner.ConvertType decodes.
    /// </summary>
    public int type;
}
