using UnityEngine;

public class EnemyGenerater2 : MonoBehaviour
{

    public GameObject enemyPrefab;

    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("GenEnemy", 3f, 1f); //３秒後に１秒間隔で敵を発生させる
    }

    void GenEnemy()
    {
        // Same spawn band as EnemyGenerater: x = 8, y from -5 to 5.
        Instantiate(enemyPrefab, new Vector3(8, -5 + 10 * Random.value, 0), Quaternion.identity);

    }

    // Update is called once per frame
    void Update()
    {


    }
}
