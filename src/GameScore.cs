/*
 * Holds static scores raised by Score, draws them every GUI pass, and at five points shows a
 * winner and a Restart button while holding the ball centered.
 */
using UnityEngine;

public class GameScore : MonoBehaviour
{
    public static int intPlayerScore = 0;
    public static int intEnemyScore = 0;
    public GUISkin guiLayout;
    private GameObject gobBall;

    void Start()
    {
        gobBall = GameObject.FindGameObjectWithTag("Ball");
    }

    /// <summary>
    /// Matches the wall's object name: RightWall scores for the player, LeftWall for the CPU, any
    /// other name changes nothing.
    /// </summary>
    public static void Score(string wallID)
    {
        if (wallID == "RightWall")
        {
            intPlayerScore++;
        }
        else if (wallID == "LeftWall")
        {
            intEnemyScore++;
        }
    }

    public void OnGUI()
    {
        GUI.skin = guiLayout;
        GUI.Label(new Rect(Screen.width / 2 - 150, 20, 100, 100), intPlayerScore.ToString());
        GUI.Label(new Rect(Screen.width / 2 + 150, 20, 100, 100), intEnemyScore.ToString());

        // Player is checked first; the reset message repeats on every GUI call, so the ball stays
        // zeroed until Restart is clicked.
        if (intPlayerScore == 5)
        {
            GUI.Label(new Rect(Screen.width / 2 - 150, 200, 2000, 1000), "Player wins!");
            ResetButton();
            gobBall.SendMessage("ResetBallPosition", null, SendMessageOptions.RequireReceiver);
        }
        else if (intEnemyScore == 5)
        {
            GUI.Label(new Rect(Screen.width / 2 + 150, 200, 2000, 1000), "CPU Wins!");
            ResetButton();
            gobBall.SendMessage("ResetBallPosition", null, SendMessageOptions.RequireReceiver);
        }
    }


    public void ResetButton() {

        if (GUI.Button(new Rect(Screen.width / 2 - 50, 20, 120, 53), "Restart"))
        {
            // Clearing both scores ends the win state before the ball relaunches.
            intPlayerScore = 0;
            intEnemyScore = 0;
            gobBall.SendMessage("RestartGame", 0.5f, SendMessageOptions.RequireReceiver);

        }
    }
}
