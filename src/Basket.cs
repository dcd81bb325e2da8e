/*
 * Mouse and start handlers for a basket object; every body is empty.
 */
using UnityEngine;

public class Basket : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void OnMouseDown()
    {
    }

    void OnMouseEnter()
    {
    }

    void OnMouseExit()
    {
    }
}
