/*
 * Grows the snake when its head touches this pickup, then respawns the pickup elsewhere.
 */
using UnityEngine;

public class Pickup : MonoBehaviour
{
    public GameObject pickupPrefab;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<Snakehead>())
        {
            FindObjectOfType<Snakehead>().AddSegment();

            GameObject newPickup = Instantiate(pickupPrefab);
            // The integer form of Range excludes the upper bound, so x is -4 to 3 and y is -2 to
            // 1.
            newPickup.transform.position = new Vector3(Random.Range(-4, 4), Random.Range(-2, 2), 0f);

            Destroy(gameObject);
        }
    }
}
