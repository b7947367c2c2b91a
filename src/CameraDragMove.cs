/*
 * Pans this object sideways while the left mouse button is held. The pan is based on how far the
 * pointer has moved since the press, and it stops at outerLeft and outerRight on world x. The
 * offset is turned into viewport units, scaled by dragSpeed and applied every frame the button
 * stays down, so the pan gets faster the farther the pointer is dragged.
 */
using UnityEngine;

public class CameraDragMove : MonoBehaviour
{

    Vector3 dragOrigin;

    public float dragSpeed = 2f;
    public bool cameraDragging = true;
    public float outerLeft = -10;
    public float outerRight = 10;


    // Update is called once per frame
    void Update()
    {
        Vector2 mousePosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

        // The two edge bands are each 20% of the screen width. On a 1000 px screen innerLeft is
        // 200 and innerRight is 800.
        float innerLeft = Screen.width * 0.20f;
        float innerRight = Screen.width - (Screen.width * 0.20f);

        if (mousePosition.x < innerLeft)
        {
            cameraDragging = true;
        }
        else if (mousePosition.x > innerRight)
        {
            cameraDragging = true;
        }


        if (cameraDragging)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Only the press point is stored on the first frame, so no movement happens until
                // the next frame.
                dragOrigin = Input.mousePosition;
                return;
            }

            if (!Input.GetMouseButton(0))
            {
                return;
            }
            // With the main camera covering a 1000 px wide screen, a 100 px drag gives 0.1, which
            // times dragSpeed 2 is a 0.2 step per frame.
            Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
            Vector3 newPosMove = new Vector3(pos.x * dragSpeed, 0, 0);

            // The limit is checked before the move, so the last step can pass the limit by up to
            // one step.
            if (newPosMove.x > 0)
            {
                if(transform.position.x < outerRight){
                   transform.Translate(newPosMove, Space.Self);
                }
            }
            else
            {
                if(transform.position.x > outerLeft){
                    transform.Translate(newPosMove, Space.Self);
                  }
            } 
        }

    }
}
