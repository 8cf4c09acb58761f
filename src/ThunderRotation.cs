/*
 * Holds this object at a stored pose and, every 3 seconds, copies the LightningPos object's
 * position and rotation into that pose. setIsThunderActive starts or stops a repeating thunder
 * sound request every 4 seconds.
 */
using UnityEngine;

public class ThunderRotation : MonoBehaviour
{
    GameObject player;
    Vector3 thunder_position;
    Quaternion thunder_rotation;
    bool change;

    Transform lightning_transform;
    bool isThunderActive;

    bool isInvoking;

    void Start()
    {
        player = GameObject.FindWithTag("Player");
        InvokeRepeating("changeRotation", 3f, 3f);
        thunder_position = transform.position;
        thunder_rotation = transform.rotation;
        lightning_transform = GameObject.FindWithTag("LightningPos").transform;
    }

    void Update()
    {
        // Between refreshes the object is pinned to the stored pose every frame.
        if (!change)
        {
            transform.position = thunder_position;
            transform.rotation = thunder_rotation;
            return;
        }
        // On a refresh frame the new pose is only stored; it is applied from the next frame.
        thunder_position = lightning_transform.position;
        thunder_rotation = lightning_transform.rotation;
        change = false;
    }

    void changeRotation()
    {
        change = true;
    }

    public void setIsThunderActive(bool active)
    {
        isThunderActive = active;
        if (isThunderActive)
        {
            // Calling it with true twice schedules two repeats.
            InvokeRepeating("playThunderSound", 0.0f, 4f);
            isInvoking = true;
        }
        else {
            // Cancels only the thunder sound; the 3-second rotation repeat goes on.
            CancelInvoke("playThunderSound");
            isInvoking = false;
        }
    }
    void playThunderSound()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.THUNDERSOUND);
    }
}
