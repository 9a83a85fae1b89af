/*
 * Runs the game's fixed-step clock: once Space is pressed it hides the start screen, then counts
 * tickTimer down each frame and, on reaching zero, moves the snake one step through
 * Snakehead.AutoMove. Other scripts read started and reset tickTimer through the static instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameTick : MonoBehaviour
{
    public static GameTick instance;

    public Snakehead snakehead;
    public float timeBetweenTicks;
    public float tickTimer;

    public GameObject startGameUI;
    public bool started = false;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // On a duplicate, only this component is removed; its GameObject stays in the scene.
            Destroy(this);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        tickTimer = timeBetweenTicks;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && !started)
        {
            started = true;
            startGameUI.SetActive(false);
        }

        if (!started)
        {
            return;
        }

        tickTimer -= Time.deltaTime;
        if (tickTimer <= 0)
        {
            Tick();
            // The timer restarts after each step, so the interval counts from the moment the step
            // ran.
            tickTimer = timeBetweenTicks;
        }
    }

    public void EndGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void Tick()
    {
        snakehead.AutoMove();
    }
}
