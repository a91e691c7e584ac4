/*
 * Moves the boss up and down between y = 6 and y = -6 at 4 units per second. Every 90 frames it
 * spawns a shot that is destroyed after 5 seconds, and it loads GameClear once Damage brings hit
 * points to zero or below.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Boss : MonoBehaviour
{
    public GameObject bossPrefab;
    public float shotSpeed;
    public AudioClip shotSound;


    public int m_hpMax;
    public int m_hp;

    bool m_yPlus = true;
    // Start is called before the first frame update
    void Start()
    {
        m_hp = m_hpMax;
    }

    // Update is called once per frame
    int count;
    void Update()
    {
        count ++;
        // Counts frames, not seconds, so at 60 fps a shot appears every 1.5 s.
        if(count % 90 == 0)
        {
            EnemyShot();
        }
        

        if(m_yPlus)
        {
            transform.position += new Vector3(0, 4 * Time.deltaTime, 0);

            // The direction flips only after the boss has crossed the bound, so y can pass 6 by up
            // to one frame's step.
            if(transform.position.y >= 6)
            {
                m_yPlus = false;
            }
        }
        else
        {
            transform.position -= new Vector3(0, 4*Time.deltaTime, 0);

            if(transform.position.y <= -6)
            {
                m_yPlus = true;
            }
        }
        
        

    }

    public void EnemyShot()
    {
        GameObject shot = Instantiate(bossPrefab, transform.position, Quaternion.identity);
        

        Destroy(shot, 5f);
    }

        public void Damage(int damage)
    {
        m_hp -= damage;

        if(m_hp > 0)
        {
            return;
        }

        gameObject.SetActive(false);
        SceneManager.LoadScene("GameClear");
    }
}
