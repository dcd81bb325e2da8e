/*
 * Moves the player with WASD at 3 units per second along its local axes, scaled by frame time. A
 * wins over D and W over S when both are held. A horizontal key and a vertical key together move
 * the player diagonally.
 */
using UnityEngine;

public class player : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.A))
        {
            transform.Translate(new Vector2(-speed * Time.deltaTime, 0.0f));
        }
        else if (Input.GetKey(KeyCode.D))
        {
            transform.Translate(new Vector2(speed * Time.deltaTime, 0.0f));
        }

        if (Input.GetKey(KeyCode.W))
        {
            transform.Translate(new Vector2(0.0f, speed * Time.deltaTime));
        }
        else if (Input.GetKey(KeyCode.S))
        {
            transform.Translate(new Vector2(0.0f, -speed * Time.deltaTime));
        }
    }
    private int speed = 3;
}
