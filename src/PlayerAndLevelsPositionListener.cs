/*
 * Places the Player at a per-level spawn point: SetStart collects the children of
 * player_position_parent in child order, then copies the position and rotation of the child
 * indexed by UserPrefs.currentLevel onto the Player-tagged object.
 */
using UnityEngine;

public class PlayerAndLevelsPositionListener : MonoBehaviour {

    Transform[] player_position_per_level;
    public Transform player_position_parent;
    Transform player;

    public void SetStart()
    {
        GetPositions();
        player = GameObject.FindWithTag("Player").transform;
        // For example, level 2 uses the third child; currentLevel must be below the child count.
        Transform Cp = player_position_per_level[UserPrefs.currentLevel];
        player.position = new Vector3(Cp.position.x, Cp.position.y, Cp.position.z);
        player.rotation = Quaternion.Euler(Cp.eulerAngles.x, Cp.eulerAngles.y, Cp.eulerAngles.z);
    }

    void GetPositions()
    {
        player_position_per_level = new Transform[player_position_parent.childCount];
        for(int i = 0; i < player_position_parent.childCount; i++)
        {
            player_position_per_level[i] = player_position_parent.GetChild(i);
        }
    }

}
