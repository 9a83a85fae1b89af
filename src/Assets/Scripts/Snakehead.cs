/*
 * Moves the snake on a grid, steering with A, D, S and W and stepping forward on each GameTick
 * tick. The head keeps an ordered list of segments, itself first, and each move is a
 * follow-the-leader pass over it: the head records where it was and steps by moveDistance, then
 * each segment records its own spot and jumps to where its leader was. Segments add themselves to
 * the list in their own Start, and AddSegment links each new one to the current tail. Input is
 * ignored until GameTick reports the game has started.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

internal enum Direction
{
    Left,
    Right,
    Down,
    Up,
}

public class Snakehead : Snakesegment
{
    /// <summary>
    /// The head adds itself in Awake, before any segment's Start appends itself, so the head comes
    /// first and each later entry follows an earlier one. The move pass relies on this order,
    /// because a leader must save its previousPosition before its follower reads it.
    /// </summary>
    public List<Snakesegment> segments = new List<Snakesegment>();

    public TextMeshProUGUI score;

    /// <summary>
    /// Set to Right in Start, and the turn keys only ever change it to a perpendicular direction.
    /// </summary>
    Direction dir;

    public float moveDistance;
    /// <summary>
    /// The head's position before its latest step, copied into previousPosition during each pass so
    /// the first segment can follow it.
    /// </summary>
    public Vector3 previousPos;

    public GameObject segmentPrefab;

    void Awake()
    {
        segments.Add(this);
    }

    void Start()
    {
        dir = Direction.Right;
    }

    // Update is called once per frame
    void Update()
    {
        // The score is the list count minus two, so a list of five entries shows 3. It refreshes
        // every frame, even before the game starts.
        score.text = (segments.Count - 2).ToString();

        if (!GameTick.instance.started)
        {
            return;
        }

        // A turn is allowed only to a perpendicular direction, and it steps at once instead of
        // waiting for the tick. Keys are checked in the order A, D, S, W, so pressing A and S in
        // one frame gives a left step and then a down step.
        if (Input.GetKeyDown(KeyCode.A) && (dir != Direction.Right && dir != Direction.Left))
        {
            // Restarting the tick countdown stops the automatic step from firing right after a
            // manual one.
            GameTick.instance.tickTimer = GameTick.instance.timeBetweenTicks;
            previousPos = transform.position;
            transform.position = new Vector3(transform.position.x - moveDistance, transform.position.y, transform.position.z);

            if(segments.Count > 0)
            {
                foreach(Snakesegment s in segments)
                {
                    // Each segment saves its position before moving, so the next entry can read
                    // where it stood. For example, with moveDistance 1 and the head moving from
                    // (0,0) to (1,0), the head saves (0,0); the first segment, at (-1,0), saves
                    // (-1,0) and moves to (0,0); the second segment moves to (-1,0).
                    s.previousPosition = s == this ? previousPos : s.transform.position;
                    if(s.leader != null)
                    {
                        s.transform.position = s.leader.previousPosition;
                    }
                }
            }

            dir = Direction.Left;
        }

        if (Input.GetKeyDown(KeyCode.D) && (dir != Direction.Left && dir != Direction.Right))
        {
            GameTick.instance.tickTimer = GameTick.instance.timeBetweenTicks;
            previousPos = transform.position;
            transform.position = new Vector3(transform.position.x + moveDistance, transform.position.y, transform.position.z);

            if (segments.Count > 0)
            {
                foreach (Snakesegment s in segments)
                {
                    s.previousPosition = s == this ? previousPos : s.transform.position;
                    if (s.leader != null)
                    {
                        s.transform.position = s.leader.previousPosition;
                    }
                }
            }

            dir = Direction.Right;
        }

        if (Input.GetKeyDown(KeyCode.S) && (dir != Direction.Up && dir != Direction.Down))
        {
            GameTick.instance.tickTimer = GameTick.instance.timeBetweenTicks;
            previousPos = transform.position;
            transform.position = new Vector3(transform.position.x, transform.position.y - moveDistance, transform.position.z);

            if (segments.Count > 0)
            {
                foreach (Snakesegment s in segments)
                {
                    s.previousPosition = s == this ? previousPos : s.transform.position;
                    if (s.leader != null)
                    {
                        s.transform.position = s.leader.previousPosition;
                    }
                }
            }

            dir = Direction.Down;
        }

        if (Input.GetKeyDown(KeyCode.W) && (dir != Direction.Down && dir != Direction.Up))
        {
            GameTick.instance.tickTimer = GameTick.instance.timeBetweenTicks;
            previousPos = transform.position;
            transform.position = new Vector3(transform.position.x, transform.position.y + moveDistance, transform.position.z);

            if (segments.Count > 0)
            {
                foreach (Snakesegment s in segments)
                {
                    s.previousPosition = s == this ? previousPos : s.transform.position;
                    if (s.leader != null)
                    {
                        s.transform.position = s.leader.previousPosition;
                    }
                }
            }

            dir = Direction.Up;
        }
    }

    /// <summary>
    /// The new segment trails the current tail and starts where the tail was before its last step.
    /// It joins segments only when its own Start runs.
    /// </summary>
    public void AddSegment()
    {
        GameObject newSegment = Instantiate(segmentPrefab);
        Snakesegment newSS = newSegment.GetComponent<Snakesegment>();
        newSS.leader = segments[segments.Count - 1];

        newSS.transform.position = newSS.leader.previousPosition;
    }

    /// <summary>
    /// GameTick calls this on each tick. It steps the head one moveDistance in the current
    /// direction and runs the same follow pass as the turn keys, so the whole body shifts by one
    /// cell.
    /// </summary>
    public void AutoMove()
    {
        switch (dir)
        {
            case Direction.Left:
                previousPos = transform.position;
                transform.position = new Vector3(transform.position.x - moveDistance, transform.position.y, transform.position.z);

                if (segments.Count > 0)
                {
                    foreach (Snakesegment s in segments)
                    {
                        s.previousPosition = s == this ? previousPos : s.transform.position;
                        if (s.leader != null)
                        {
                            s.transform.position = s.leader.previousPosition;
                        }
                    }
                }
                break;
            case Direction.Right:
                previousPos = transform.position;
                transform.position = new Vector3(transform.position.x + moveDistance, transform.position.y, transform.position.z);

                if (segments.Count > 0)
                {
                    foreach (Snakesegment s in segments)
                    {
                        s.previousPosition = s == this ? previousPos : s.transform.position;
                        if (s.leader != null)
                        {
                            s.transform.position = s.leader.previousPosition;
                        }
                    }
                }
                break;
            case Direction.Down:
                previousPos = transform.position;
                transform.position = new Vector3(transform.position.x, transform.position.y - moveDistance, transform.position.z);

                if (segments.Count > 0)
                {
                    foreach (Snakesegment s in segments)
                    {
                        s.previousPosition = s == this ? previousPos : s.transform.position;
                        if (s.leader != null)
                        {
                            s.transform.position = s.leader.previousPosition;
                        }
                    }
                }
                break;
            case Direction.Up:
                previousPos = transform.position;
                transform.position = new Vector3(transform.position.x, transform.position.y + moveDistance, transform.position.z);

                if (segments.Count > 0)
                {
                    foreach (Snakesegment s in segments)
                    {
                        s.previousPosition = s == this ? previousPos : s.transform.position;
                        if (s.leader != null)
                        {
                            s.transform.position = s.leader.previousPosition;
                        }
                    }
                }
                break;
        }
    }
}
