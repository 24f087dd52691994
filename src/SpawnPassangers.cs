/*
 * Spawns passengers at random spots in Awake.
 */
using UnityEngine;

public class SpawnPassangers : MonoBehaviour
{
    public GameObject passangerPrefab;
    public int passangersToSpawn = 4;
    public int radius = 30;
    // Simple script to spawn dudes
    void Awake()
    {
        for (int i = 0; i < passangersToSpawn; i++)
        {
            // Int Random.Range excludes the max, so radius 30 yields whole coordinates from -30 to
            // 29.
            Instantiate(passangerPrefab, new Vector3(Random.Range(-radius, radius), 0, Random.Range(-radius, radius)), Quaternion.identity);
        }
    }

   
}
