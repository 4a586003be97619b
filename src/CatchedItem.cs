/*
 * Animates a collected item in two phases. For half a second the item spins while drifting up and
 * forward. It then fixes a world point near a screen corner and tweens there in 0.2 s. When it
 * arrives, coins and good happiness items raise their event on EventsControl, and every item is
 * destroyed.
 */
using UnityEngine;

public class CatchedItem : MonoBehaviour
{
    public float speedVertical;
    public float speedHorizontal;
    public float speedRotation;

    /// <summary>
    /// Counts seconds spent in the drift phase and is compared against timePocket.
    /// </summary>
    private float timePocketCounter = 0;
    private float timePocket = 0.5f;
    /// <summary>
    /// Selects the phase: false while drifting, true once the tween to the corner has been started.
    /// </summary>
    private bool isGoingPocket = false;

    public enum ItemType { Coin, Cube, Paper, HappinessGood, HappinessBad, Default };
    public ItemType whichItem;

    private Vector3 positionFinal;

    private Transform myTransform;
    private Camera cameraMain;

    void Awake()
    {
        myTransform = gameObject.GetComponent<Transform>();
        GameObject cameraObj = GameObject.FindWithTag("MainCamera");
        // Falls back to a CameraPan-tagged camera when no MainCamera-tagged object is found; one
        // of the two must exist.
        if (cameraObj == null)
        {
            cameraObj = GameObject.FindWithTag("CameraPan");
        }
        cameraMain = cameraObj.GetComponent<Camera>();
    }

    void Update()
    {
        myTransform.Rotate(new Vector3(0, speedRotation * Time.deltaTime, 0));

        if (!isGoingPocket)
        {
            myTransform.Translate(transform.up * speedVertical * Time.deltaTime);
            myTransform.Translate(transform.forward * speedHorizontal * Time.deltaTime);

            timePocketCounter = timePocketCounter + Time.deltaTime;

            // The tween is started exactly once, because isGoingPocket then keeps Update out of
            // this branch.
            if (timePocketCounter >= timePocket)
            {
                isGoingPocket = true;

                if (whichItem == ItemType.Coin || whichItem == ItemType.Cube || whichItem == ItemType.Paper || whichItem == ItemType.Default)
                {
                    // Coins, cubes, papers and default items fly to the top-left of the screen.
                    // Happiness items fly to the bottom-left.
                    positionFinal = cameraMain.ScreenToWorldPoint(new Vector3(Screen.width * 0.1f, Screen.height * 1f, cameraMain.nearClipPlane));
                }
                else if (whichItem == ItemType.HappinessGood || whichItem == ItemType.HappinessBad)
                {
                    // On a 1920x1080 screen this screen point is (192, 54), against (192, 1080)
                    // for the top-left case. Both points are mapped at the near clip plane, so the
                    // item ends just in front of the camera.
                    positionFinal = cameraMain.ScreenToWorldPoint(new Vector3(Screen.width * 0.1f, Screen.height * 0.05f, cameraMain.nearClipPlane));
                }

                // positionFinal is fixed here in world space, so the item will not follow the
                // camera if the camera moves during the tween.
                LeanTween.move(gameObject, positionFinal, 0.2f).setEase(LeanTweenType.easeInOutSine);
            }
        }
        // GOING TO THE POCKET
        else
        {
            // Vector3 equality in Unity is approximate, so the check passes once the tween places
            // the item on its target.
            if (myTransform.position == positionFinal)
            {
                // Cube, Paper, HappinessBad and Default items raise no event here; they are only
                // destroyed.
                switch (whichItem)
                {
                    case ItemType.Coin:
                        EventsControl.UpdateMoney();
                        break;

                    case ItemType.HappinessGood:
                        EventsControl.UpdateTimeGood();
                        break;
                }

                Destroy(gameObject);
            }
        }
    }
}
