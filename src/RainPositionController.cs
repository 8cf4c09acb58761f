/*
 * Keeps the rain object following the player on the horizontal plane, 3 units ahead on z, at its
 * own fixed height.
 */
using UnityEngine;
//Attach Position GameObject to rain prefab
public class RainPositionController : MonoBehaviour
{
    GameObject player;
    Vector3 rain_position;
    void Start()
    {
        player = GameObject.FindWithTag("Player");
    }

    void Update()
    {
        transform.position = new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z + 3);
    }
}
