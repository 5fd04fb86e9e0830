/*
 * Steers the enemy paddle's y toward the ball each frame with a random overshoot, then clamps it
 * inside the camera's vertical bounds.
 */
using UnityEngine;

public class EnemyControlsScript : MonoBehaviour
{
    public float speed = 5f; // Adjust as needed
    public float cameraBoundY = 2.25f; // Replace with your camera's height boundary
    public float sizeY = 2f;
    float verticalInput;


    Vector2 screenBounds;
    public GameObject gobBall;


    Rigidbody2D rb2d;
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();


        gobBall = GameObject.Find("Ball");
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
    }

    void Update()
    {
        Vector2 movement;
        Vector3 direction = gobBall.transform.position - transform.position;
        direction.Normalize();
        // Integer Range gives 0 to 5, so the overshoot along the normalized direction is up to
        // five units.
        float randModifier = Random.Range(0, 6);
        movement = gobBall.transform.position - transform.position + direction * randModifier;
        // Multiplying by Vector2.up component-wise zeroes x, so only the y offset moves the
        // paddle.
        transform.Translate(speed * Time.deltaTime * movement

        * Vector2.up);
        

        Vector3 viewPosition = transform.position;
        // With top y 5 and sizeY 2, y stays within -4 to 4.
        viewPosition.y = Mathf.Clamp(viewPosition.y, 
            screenBounds.y * -1 + sizeY / 2, screenBounds.y - sizeY / 2);
        transform.position = viewPosition;
    }
}
