/*
 * Moves a bullet diagonally upward each frame, to the left or right depending on its object name.
 * It destroys the bullet once it passes x = ±3.5 or when GameManager.isDestroy is set.
 */
using UnityEngine;
using System;

public class RoofBulletScript : MonoBehaviour 
{
    bool isDirectionLeft;
    float posX;
    float posY;

    // Use this for initialization
    void Start()
    {
        // Any other name leaves isDirectionLeft false, so the bullet goes right.
        if (gameObject.name.Equals("Leftbullet"))
        {
            isDirectionLeft = true;
        }
        else if (gameObject.name.Equals("Rightbullet"))
        {
            isDirectionLeft = false;
        }

        posX = gameObject.transform.position.x;
        posY = gameObject.transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        if (!GameManager.isGameOver)
        {
            if (isDirectionLeft)
            {
                // Steps are per frame and not scaled by Time.deltaTime, so speed follows the frame
                // rate.
                posX -= 0.05f;
                posY += 0.1f;
                gameObject.transform.position = new Vector3(posX, posY, 0f);
            }
            else if (!isDirectionLeft)
            {
                posX += 0.05f;
                posY += 0.1f;
                gameObject.transform.position = new Vector3(posX, posY, 0f);
            }
        }

        // This check also runs after game over, so frozen bullets are still cleared by isDestroy.
        if(gameObject.transform.position.x <= -3.5 || gameObject.transform.position.x >= 3.5 || GameManager.isDestroy)
        {
            Destroy(gameObject);
        }

    }
}
