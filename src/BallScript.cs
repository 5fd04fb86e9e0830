/*
 * Moves the ball: Start launches it with a random push, Update clamps its y to the camera's
 * vertical bounds, paddle hits reshape its vertical speed and play a sound, and RestartGame
 * recenters it and relaunches it a second later.
 */
using UnityEngine;

public class BallScript : MonoBehaviour
{
    private Rigidbody2D rb2d;

    private Vector2 screenBounds; // Define screenBounds as a class-level variable

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        // Holds the world-space top-right corner of the screen; only y is used, mirrored for the
        // bottom edge.
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        StartRandomDirection();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 viewPosition = transform.position;
        viewPosition.y = Mathf.Clamp(viewPosition.y, screenBounds.y * -1 + sizeY / 2, screenBounds.y - sizeY / 2);
        transform.position = viewPosition;
    }

    float sizeY = 0.6f;

    void StartRandomDirection()
    {
        // Random.Range on ints excludes the max, so this is 0 or 1, giving each direction a half
        // chance.
        if (Random.Range(0, 2) < 1)
            rb2d.AddForce(new Vector2(50f, -30f));
        else
            rb2d.AddForce(new Vector2(-50f, 30f));
    }

    public void ResetBallPosition()
    {
        rb2d.velocity = Vector3.zero;
        transform.position = Vector3.zero;
    }
    public void RestartGame()
    {
        ResetBallPosition();
        Invoke("StartRandomDirection", 1f);
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Player"))
        {
            Vector2 velocity;
            velocity.x = rb2d.velocity.x;
            // Keeps x, halves the ball's y speed and adds a third of the paddle's y speed; e.g.
            // ball y 4 and paddle y 6 give 2 + 2 = 4.
            velocity.y = rb2d.velocity.y / 2 + collision.collider.attachedRigidbody.velocity.y / 3;
            rb2d.velocity = velocity;
            GetComponent<AudioSource>().Play();
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        Debug.Log("Collision 1");
        // If the colliding object is the paddle, play a specific sound
        if (collision.gameObject.tag == "Player")
        {
            Debug.Log("Collision paddle");
            GetComponent<AudioSource>().Play();
        }

    }

}
