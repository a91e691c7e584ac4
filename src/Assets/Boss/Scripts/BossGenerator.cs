using UnityEngine;

public class BossGenerator : MonoBehaviour
{
    public GameObject Boss_Prefab;

    // Start is called before the first frame update
    void Start()
    {
        // Spawns a single boss at x = 8, y = 0, 60 seconds after this object starts.
        Invoke("GenBoss", 60f);
    }

    void GenBoss()
    {
        Instantiate(Boss_Prefab, new Vector3(8, 0, 0), Quaternion.identity);    
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
