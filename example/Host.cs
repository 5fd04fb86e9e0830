// The start: builds the scene and does the host's part.
using System;
using UnityEngine;

public static class Host
{
    public static void BuildScene()
    {
        Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
        // The camera has to exist first: with the 800 × 600 screen the right edge maps to (1600 −
        // 800) × 5 / 600 ≈ 6.67, so the walls sit at ±6.67, just outside the paddles at ±6.
        float edge = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        Add<BallScript>("Ball", 0, "Ball").AddComponent<AudioSource>();
        Add<PlayerControlsScript>("Player", -6, "Player");
        Add<EnemyControlsScript>("CPU", 6, "Player");
        Add<SideWallsScript>("LeftWall", -edge, null);
        Add<SideWallsScript>("RightWall", edge, null);
        new GameObject("Score").AddComponent<GameScore>();
    }

    static GameObject Add<T>(string name, float x, string tag) where T : MonoBehaviour, new()
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, 0, 0);
        // Only tagged objects get a body, so the walls carry a bare collider; body and collider go
        // on before T, so the script already finds them when its Start runs in the first frame.
        if (tag != null)
            gameObject.AddComponent<Rigidbody2D>();
        gameObject.AddComponent<Collider2D>();
        gameObject.AddComponent<T>();
        return gameObject;
    }

    static Transform Find(string name) => GameObject.Find(name).transform;

    static void Main()
    {
        BuildScene();
        Transform ball = Find("Ball");
        Rigidbody2D body = ball.GetComponent<Rigidbody2D>();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A click lasts only the first of the five frames, as Frame clears GUI.clicked after
            // OnGUI.
            Input.axes["Vertical"] = line == "1" ? 1 : line == "-1" ? -1 : 0;
            GUI.clicked = line == "restart" ? "Restart" : null;
            for (int frame = 0; frame < 5; frame++)
            {
                // 2D physics: the ball moves, bounces off a paddle 0.2 wide, triggers a wall.
                ball.Translate(Time.fixedDeltaTime * body.velocity);
                float x = ball.position.x;
                Transform paddle = Find(x > 0 ? "CPU" : "Player"), wall = Find(x > 0 ? "RightWall" : "LeftWall");
                Vector3 offset = ball.position - paddle.position;
                // The sign test passes only while the ball still heads outward on its own side, so
                // a ball already sent back is not flipped again while it crosses the box of
                // half-sizes 0.4 by 1.3.
                if (Math.Abs(offset.x) < 0.4f && Math.Abs(offset.y) < 1.3f && body.velocity.x * x > 0)
                {
                    // The flip comes before the message, so the ball's handler already sees the
                    // returning direction; with RequireReceiver a ball without OnCollisionEnter2D
                    // throws.
                    body.velocity = new Vector2(-body.velocity.x, body.velocity.y);
                    ball.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = paddle.GetComponent<Collider2D>() }, SendMessageOptions.RequireReceiver);
                }
                if (Math.Abs(x) >= Math.Abs(wall.position.x))
                    wall.gameObject.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>(), SendMessageOptions.RequireReceiver);
                MonoBehaviour.Frame(Time.fixedDeltaTime);
            }
            // GUI.shown holds the labels of the last frame's OnGUI, as Frame clears it before the
            // scripts run.
            Console.WriteLine($"ball {ball.position.x:0.00} {ball.position.y:0.00}  paddles {Find("Player").position.y:0.00} {Find("CPU").position.y:0.00}  screen: {string.Join(" | ", GUI.shown)}");
        }
    }
}
