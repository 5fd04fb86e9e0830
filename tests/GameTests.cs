/*
 * Tests the game scripts on one shared scene, which the static fields build through
 * Host.BuildScene on their first Find. Each test's constructor readies that scene; tests then
 * either message objects directly with Send, bypassing the host's collision checks, or advance the
 * engine with Run, and check positions, velocities, scores and GUI.shown.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    static readonly Transform ball = Find("Ball"), player = Find("Player"), cpu = Find("CPU");
    static readonly Rigidbody2D body = ball.GetComponent<Rigidbody2D>();

    static Transform Find(string name)
    {
        // The static field initializers call this before any test; Camera.main is set only by
        // BuildScene, so the scene is built once.
        if (Camera.main == null)
            Host.BuildScene();
        return GameObject.Find(name).transform;
    }

    static void Send(string target, string message, object value) => Find(target).gameObject.SendMessage(message, value, SendMessageOptions.RequireReceiver);

    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
            MonoBehaviour.Frame(Time.fixedDeltaTime);
    }

    // One scene for all: a test begins after any pending serve, the ball at rest, no score.
    public GameTests()
    {
        GameScore.intPlayerScore = GameScore.intEnemyScore = 0;
        // 51 frames of 0.02 s make 1.02 s, past the 0.9 to 1.1 s window in which the restart test
        // sees the serve arrive.
        Run(51);
        body.velocity = Vector3.zero;
    }

    static double Served()
    {
        (double x, double y) velocity = (Math.Round(body.velocity.x, 3), Math.Round(body.velocity.y, 3));
        // A serve is one of two mirror velocities; zeroing it keeps later frames from moving the
        // ball.
        Assert.Contains(velocity, new[] { (1.0, -0.6), (-1.0, 0.6) });
        body.velocity = Vector3.zero;
        return velocity.x;
    }

    [Fact]
    public void ServeGoesEitherWayAndASecondAfterRestart()
    {
        Assert.Equal(2, Enumerable.Range(0, 40).Select(i =>
        {
            Send("Ball", "Start", null);
            return Served();
        }).Distinct().Count());
        ball.position = new Vector3(3, 2, 0);
        Send("Ball", "RestartGame", 1f);
        Assert.Equal(Vector3.zero, ball.position);
        // 45 frames are 0.9 s with no serve yet; 10 more reach 1.1 s, by when it has come.
        Run(45);
        Assert.Equal(0f, body.velocity.x);
        Run(10);
        Served();
    }

    [Fact]
    public void BallIsKeptWithinTheScreensHeight()
    {
        ball.position = new Vector3(1, 9, 0);
        Run(1);
        Assert.Equal(4.7, ball.position.y, 3);
    }

    [Fact]
    public void OnlyAPaddleSteersTheReturnAndSoundsIt()
    {
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 3);
        body.velocity = new Vector2(1, 0.6f);
        foreach (string other in new[] { "LeftWall", "Player" })
        {
            Send("Ball", "OnCollisionEnter2D", new Collision2D { collider = Find(other).GetComponent<Collider2D>() });
            // The stub's isPlaying never turns false, so checking the wall before the paddle is
            // what shows the wall plays no sound.
            Assert.Equal(other == "Player", ball.GetComponent<AudioSource>().isPlaying);
        }
        // Send skips the host's flip, so x stays 1 while y goes from 0.6 to 1.3 with the paddle
        // moving up at 3.
        Assert.Equal((1, 1.3), (body.velocity.x, Math.Round(body.velocity.y, 3)));
    }

    [Fact]
    public void PaddlesMoveOnScreen()
    {
        player.position = cpu.position = new Vector3(0, 3.99f, 0);
        ball.position = new Vector3(0, 4.5f, 0);
        Input.axes["Vertical"] = 1;
        Run(1);
        Assert.Equal((4f, 4f), (player.position.y, cpu.position.y));
        player.position = ball.position = new Vector3(6, 1, 0);
        Run(1);
        // One 0.02 s frame at axis 1 lifts the player 0.2, from 1 to 1.2.
        Assert.Equal(1.2, player.position.y, 3);
        // 5 × 0.02 × (3 down plus 0 to 2.24)
        Assert.InRange(cpu.position.y, 3.47f, 3.71f);
    }

    [Fact]
    public void SideWallsScoreForTheOtherSideOnlyForTheBall()
    {
        foreach (string wall in new[] { "RightWall", "LeftWall" })
        {
            Send(wall, "OnTriggerEnter2D", player.GetComponent<Collider2D>());
            ball.position = Vector3.up;
            Send(wall, "OnTriggerEnter2D", ball.GetComponent<Collider2D>());
            Assert.Equal(Vector3.zero, ball.position);
            // Scores add up over the loop: the right wall scores for the player, then the left one
            // for the CPU, giving 1 and 1.
            Assert.Equal((1, wall == "LeftWall" ? 1 : 0), (GameScore.intPlayerScore, GameScore.intEnemyScore));
        }
    }

    [Fact]
    public void ScoreboardShowsTheWinnerUntilRestart()
    {
        foreach ((int player, int enemy, string shown) in new[] { (4, 4, "4 4"), (5, 2, "5 2 Player wins! Restart"), (2, 5, "2 5 CPU Wins! Restart") })
        {
            GameScore.intPlayerScore = player;
            GameScore.intEnemyScore = enemy;
            ball.position = Vector3.up;
            Run(1);
            Assert.Equal(shown, string.Join(" ", GUI.shown));
            // A winner holds the ball at the centre; at 4 to 4 it stays where it was put.
            Assert.Equal(player == 4 ? Vector3.up : Vector3.zero, ball.position);
        }
        GUI.clicked = "Restart";
        Run(1);
        Assert.Equal((0, 0), (GameScore.intPlayerScore, GameScore.intEnemyScore));
        Run(55);
        Served();
    }
}
