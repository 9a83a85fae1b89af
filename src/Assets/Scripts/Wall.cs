using UnityEngine;
using UnityEngine.SceneManagement;

public class Wall : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<Snakehead>())
        {
            // The head hitting a wall restarts by loading build index 0.
            SceneManager.LoadScene(0);
        }
    }
}
