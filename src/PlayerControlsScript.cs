using UnityEngine;

public class PlayerControlsScript : MonoBehaviour
{
    public float speed = 10f; // Adjust as needed
    public float cameraBoundY = 2.25f; // Replace with your camera's height boundary
    public float sizeY = 2f;
    float verticalInput;

    Vector2 screenBounds;

    Rigidbody2D rb2d;
    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        Debug.Log("Game view resolution: " + Screen.width + "x" + Screen.height);
    }

    // Update is called once per frame
    void LateUpdate()
    {
        verticalInput = Input.GetAxis("Vertical");
        transform.Translate(speed * Time.deltaTime * verticalInput * Vector3.up);
        // Keeps the paddle's centre sizeY / 2 inside the vertical screen bounds.
        Vector3 viewPosition = transform.position;
        viewPosition.y = Mathf.Clamp(viewPosition.y, screenBounds.y * -1 + sizeY / 2, screenBounds.y - sizeY / 2);
        transform.position = viewPosition;
    }
}
