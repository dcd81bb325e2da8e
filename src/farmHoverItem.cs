/*
 * Drives the ghost of a building that follows the mouse before placement. It counts the 2D trigger
 * overlaps it is in and tints itself translucent red while any overlap exists. A left click with
 * no overlaps asks hoverItemController to build the real object.
 */
using UnityEngine;

public class farmHoverItem : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

        collisions = 0;
        startColor = gameObject.GetComponent<SpriteRenderer>().color;
    }

    // Update is called once per frame
    void Update()
    {
        HoverState();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        collisions += 1;
    }

    void OnTriggerExit2D(Collider2D other)
    {
        collisions -= 1;
    }

    void OnMouseDown()
    {
        // check that nothing else infront
        if (collisions == 0)
        {
            hoverItemController.Singleton().PlaceItem();
        }
    }

    void HoverState()
    {
        if (collisions > 0)
        {
            GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.4f, 0.4f, 0.7f);
        }
        else
        {
            // The colour captured at Start comes back once the overlap count returns to zero.
            GetComponent<SpriteRenderer>().color = startColor;
        }
    }

    void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(1))
        {
            // A right click over the ghost removes it without building anything.
            Destroy(this.gameObject);
        }
    }

    private Color startColor;

    private int collisions;
}
