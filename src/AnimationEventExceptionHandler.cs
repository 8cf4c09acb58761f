/*
 * Gives swim-stroke animation events empty receivers, so each call does nothing.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

public class AnimationEventExceptionHandler : MonoBehaviour
{
    public void endSwimStroke()
    {
    }

    public void startSwimStroke()
    {
    }
}
