using UnityEngine;

/// <summary>
/// Animates one upgrade's scene objects. Unlock hides oldLevel and regrows those same objects with
/// a shine after 0.5 s. MakeOldGoAway shrinks them instead and has InsideViewController instantiate
/// the replacement.
/// </summary>
public class UnlockItem : MonoBehaviour
{
    public UpgradeType upgradeTypeSelected;

    public GameObject shinePrefab;
    public GameObject[] oldLevel;

    private InsideViewController insideViewController;

    private float timeAnimationFirst = 0.5f;
    private float timeAnimationSecond = 0.9f;

    private void Awake()
    {
        insideViewController = GameObject.FindGameObjectWithTag("InsideViewController").GetComponent<InsideViewController>();
    }

    // Unlock
    public void Unlock()
    {
        // We first make them invisible
        for (int i = 0; i < oldLevel.Length; i++)
        {
            oldLevel[i].SetActive(false);
        }

        // Unlock delayed
        Invoke("UnlockNewItem", 0.5f);
    }

    // Old level goes away with an animation
    public void MakeOldGoAway()
    {
        LeanTweenType _lean_type = LeanTweenType.easeInBack;

        // We first scale them down
        for (int i = 0; i < oldLevel.Length; i++)
        {
            // ExpectUnlock is invoked after exactly the shrink duration, so objects are
            // deactivated only once they reach zero scale.
            LeanTween.scale(oldLevel[i], Vector3.zero, timeAnimationFirst).setEase(_lean_type);
        }

        // We invoke instantiating
        Invoke("ExpectUnlock", timeAnimationFirst);
    }


    private void ExpectUnlock()
    {
        // We done making them disappear with that fancy scaling method, so they are now proper invisible
        for (int i = 0; i < oldLevel.Length; i++)
        {
            oldLevel[i].SetActive(false);
        }

        // Instantiate new improved object and set old to zero
        insideViewController.UnlockInstantiate(upgradeTypeSelected);
    }

    // Everything returns and old level is hidden by an explosion of sparks.. this really sounds greatttt
    private void UnlockNewItem()
    {
        LeanTweenType _lean_type = LeanTweenType.easeOutBack;

        // We first make them shine and then we grow them
        for (int i = 0; i < oldLevel.Length; i++)
        {
            // Instantiate shine and then set the values
            GameObject _new_shine = Instantiate(shinePrefab, oldLevel[i].transform.position + new Vector3(-0.7f, 1.0f, 0.0f), Quaternion.Euler(Vector3.zero)) as GameObject;

            // Destroy delay
            Destroy(_new_shine, 2.0f);

            // Save old scale
            Vector3 _old_scale = oldLevel[i].transform.localScale;

            // Set old to new
            oldLevel[i].transform.localScale = Vector3.zero;
            // Scale is zeroed before activation so the objects never flash at full size. The saved
            // scale becomes the tween target.
            oldLevel[i].SetActive(true);
                
            // Animate with Tween
            LeanTween.scale(oldLevel[i], _old_scale, timeAnimationSecond).setEase(_lean_type);
        }
    }
}
