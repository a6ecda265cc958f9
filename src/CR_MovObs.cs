/*
 * Moves an obstacle left each frame until game over, except objects with certain names, and
 * destroys it once it passes the left or bottom bounds.
 */
using UnityEngine;

[System.Serializable]
public class CR_MovObs : MonoBehaviour
{
    public virtual void Update()
    {
        if (!Escenario.GameOver && gameObject.name != "ObsPollo" && gameObject.name != "ObsEnderman" && gameObject.name != "ObsSlime" && gameObject.name != "HumoLava" && gameObject.name != "HumoExplo")
        {
            Vector3 position = transform.position;
            // Six units per second, whatever the frame rate.
            position.x = transform.position.x - 6 * Time.deltaTime;
            transform.position = position;

            if (transform.position.x < -20 || transform.position.y < -10)
            { Destroy(gameObject, 0); }
        }
    }
}
