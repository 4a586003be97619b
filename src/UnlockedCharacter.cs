/*
 * Drives a revealed character's reaction. At wake it adds a trigger BoxCollider. On entering a
 * Respawn-tagged trigger, it stops the walking animation and runs a chain of tweens: turn, look
 * down, jump and land, then turn around and walk again. After 1.2 s it fades to character
 * selection for a new character, or otherwise destroys itself. It needs a PedestrianBehaviour on
 * the same object, looked up in Start.
 */
using UnityEngine;

public class UnlockedCharacter : MonoBehaviour
{
    private bool isNewChara;
    private PedestrianBehaviour pedBehave;
    private Transform myTransform;
    private BoxCollider boxCol;
    private FaderScenes faderScenes;

    void Awake()
    {
        // Read once at wake, so later changes to the flag do not affect this character.
        isNewChara = DynamicContent.IsUnlockNew;
        myTransform = gameObject.GetComponent<Transform>();
        gameObject.AddComponent<BoxCollider>();
        boxCol = gameObject.GetComponent<BoxCollider>();
        boxCol.isTrigger = true;
        faderScenes = GameObject.FindGameObjectWithTag("FadeController").GetComponent<FaderScenes>();
    }

    void Start()
    {
        pedBehave = gameObject.GetComponent<PedestrianBehaviour>();
    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Respawn"))
        {
            ReachedSign();

            // Removing the trigger means a later Respawn contact cannot restart the sequence.
            Destroy(boxCol);
        }
    }

    void ReachedSign()
    {
        pedBehave.StopWalkingAnimation();

        LeanTween.rotateY(myTransform.gameObject, 75, 0.25f).setOnComplete(LookAtSign);
    }

    void LookAtSign()
    {
        LeanTween.rotateX(myTransform.gameObject, 10, 0.4f);

        Invoke("StartExaltation", 0.8f);
    }

    void StartExaltation()
    {
        LeanTween.rotateX(myTransform.gameObject, 0, 0.1f);

        // The height is read when the jump starts, so the character rises 0.35 units from wherever
        // it stands.
        LeanTween.moveY(myTransform.gameObject, myTransform.position.y + 0.35f, 0.2f).setEase(LeanTweenType.easeOutQuad).setOnComplete(EndExaltation);
    }

    void EndExaltation()
    {
        // This is read after the rise has finished, so the character lands back at its starting
        // height: y + 0.35 - 0.35.
        LeanTween.moveY(myTransform.gameObject, myTransform.position.y - 0.35f, 0.2f).setEase(LeanTweenType.easeInQuad).setOnComplete(RotateToShop);
    }

    void RotateToShop()
    {
        LeanTween.rotateY(myTransform.gameObject, 180, 0.2f).setOnComplete(WalkToShop);
    }

    void WalkToShop()
    {
        pedBehave.SetAnimationWalking();

        Invoke("LoadNextWindow", 1.2f);
    }

    void LoadNextWindow()
    {
        // Aparece janela com novo porco
        if (isNewChara)
        {
            faderScenes.FadeOut(SceneLoad.CharaSelection);
        }
        // Ele volta pra caminhda
        else
        {
            Destroy(gameObject);
        }
    }
}
