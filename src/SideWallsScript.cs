/*
 * When an object named Ball enters this trigger, scores by this wall's name and sends the ball
 * back to restart.
 */
using UnityEngine;

public class SideWallsScript : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == "Ball")
        { 
            GameScore.Score(transform.name);
            collision.gameObject.SendMessage("RestartGame", 1f, SendMessageOptions.RequireReceiver);
        }
    }



}
