using UnityEngine;

public class EnemyGenerater : MonoBehaviour
{
    public GameObject enemyPrefab;

    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("GenEnemy", 1f, 1f); //１秒後に１秒間隔で敵を発生させる
    }

    void GenEnemy() 
    {
        // Spawns at x = 8 with y spread evenly over -5 to 5.
        Instantiate(enemyPrefab, new Vector3(8, -5 + 10*Random.value, 0), Quaternion.identity);
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
