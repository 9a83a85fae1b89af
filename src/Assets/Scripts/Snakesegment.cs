/*
 * A body segment adds itself to the head's segment list when it starts, and its place in that list
 * sets when it moves. When the head runs into it, the first scene reloads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Snakesegment : MonoBehaviour
{
    public Vector3 nextPosition;
    public Vector3 previousPosition;

    public Snakesegment leader;
    public Snakehead snakehead;

    void Start()
    {
        snakehead = FindObjectOfType<Snakehead>();
        snakehead.segments.Add(this);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void FollowLeader()
    {
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<Snakehead>())
        {
            SceneManager.LoadScene(0);
        }
    }
}
