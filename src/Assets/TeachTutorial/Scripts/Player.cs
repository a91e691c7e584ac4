using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    public GameObject bulletPrefab;
    public int m_hpMax;
    public int m_hp;


    // Start is called before the first frame update
    void Start()
    {
        m_hp = m_hpMax;
    }

    // Update is called once per frame
    void Update()
    {
        //方向キー制御
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Moves 0.1 units per frame with no bounds, so speed follows frame rate.
            transform.Translate(0, 0.1f, 0);
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            transform.Translate(0, -0.1f, 0);
        }

        // GetKeyDown fires once per press, so holding Space does not keep firing.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Instantiate(bulletPrefab, transform.position, Quaternion.identity);  //transform.position 現在発生している場所     Quaternion.identity 回転なし
        }
    }

    public void Damage(int damage)
    {
        m_hp -= damage;

        if (m_hp > 0)
        {
            return;
        }

        // The player is hidden before the game over scene loads.
        gameObject.SetActive(false);
        SceneManager.LoadScene("GameOver");
    }
}
