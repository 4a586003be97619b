/*
 * Swings the assigned transform endlessly about its local Y axis, easing between -50 and +50
 * degrees with nine seconds per sweep.
 */
using UnityEngine;

public class SalesRoomCamera : MonoBehaviour
{
    public Transform myTransform;
    private GameObject myObject;

    private void Awake()
    {
        myObject = myTransform.gameObject;
        // Starting at -50 makes the ping-pong cover the full 100-degree arc from the first frame.
        myTransform.localRotation = Quaternion.Euler(new Vector3(0.0f, -50.0f, 0.0f));
        LeanTween.rotateLocal(myObject, new Vector3(0.0f, 50.0f, 0.0f), 9.0f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong();
    }
}
