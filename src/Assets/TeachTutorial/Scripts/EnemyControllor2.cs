/*
 * Moves an enemy left each frame at a random speed and removes it past x = -9. It damages a
 * touched Player, and it loses hit points to bullets or through Damage.
 */
using UnityEngine;

public class EnemyControllor2 : MonoBehaviour
{
    float fallSpeed;
    public int m_damage;

    public int m_hpMax;
    public int m_hp;

    // Start is called before the first frame update
    void Start()
    {
        // The speed ranges from 0.01 to 0.11 units per frame, so at 60 fps the slowest enemy takes
        // about 28 s to travel the 17 units from x = 8 to x = -9.
        fallSpeed = 0.01f + 0.1f * Random.value;
        m_hp = m_hpMax;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(-fallSpeed, 0, 0);

        if (transform.position.x < -9f)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name.Contains("Player"))
        {
            collision.GetComponent<Player>().Damage(m_damage);
        }

        else if (collision.name.Contains("bullet"))
        {
            Destroy(collision.gameObject);
            m_hp--;
            if (m_hp <= 0)
            {
                Destroy(gameObject);
            }
        }
    }

    public void Damage(int damage)
    {
        m_hp -= damage;

        if (m_hp > 0)
        {
            return;
        }

        // Damage only deactivates the object, while the bullet path destroys it.
        gameObject.SetActive(false);
    }
}
