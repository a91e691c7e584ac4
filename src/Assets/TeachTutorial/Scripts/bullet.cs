using UnityEngine;

public class bullet : MonoBehaviour
{
    public int m_damage;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves 0.2 units right per frame and is removed past x = 9.
        transform.Translate(0.2f, 0, 0);

        if (transform.position.x > 9f)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only names containing Boss are damaged here. Enemies handle bullet hits themselves.
        if (collision.name.Contains("Boss"))
        {
            collision.GetComponent<Boss>().Damage(m_damage);
        }
        else
        {
            return;
        }
    }
}
