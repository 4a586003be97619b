using UnityEngine;
using UnityEngine.UI;

public class TitleFadeOut : MonoBehaviour
{
    private float fadeDelay = 2.0f;
    private float fadeCounter;
    private float fadeSpeed = 1.0f;
    private bool fadingOut;

    public Text textTitle;
    public Image imageTitle;

    private Color colorToApply;

    private void Awake()
    {
        // Color of the text with full alpha
        colorToApply = new Color(textTitle.color.r, textTitle.color.g, textTitle.color.b, 1.0f);


        // Advanced stuff to get the title of my own office !
        textTitle.text = PlayerPrefsController.languageManager.GetTextValue("UI_Inside.HQOffice");
    }

    /// <summary>
    /// fadeCounter first counts seconds up to fadeDelay, then is reset to 1 and reused as alpha,
    /// falling by fadeSpeed per second. The banner is shown for 2 s, then fades over 1 s.
    /// </summary>
    private void Update()
    {
        // Handling delay and speed
        if (fadingOut)
        {
            // Adding the speed for the fade
            fadeCounter -= Time.deltaTime * fadeSpeed;

            // Stop the counter to 0
            if (fadeCounter < 0.0f)
            {
                // Clamping to exactly zero is what lets the equality check below destroy the
                // banner.
                fadeCounter = 0.0f;
            }

            // Changing the color
            colorToApply = new Color(textTitle.color.r, textTitle.color.g, textTitle.color.b, fadeCounter);

            // Apply the color
            textTitle.color = colorToApply;
            imageTitle.color = colorToApply;

            // Destroy the gameobject
            if (fadeCounter == 0.0f)
            {
                // Destroy the object
                Destroy(gameObject);
            }
        }
        else
        {
            // Adding
            fadeCounter += Time.deltaTime;

            if (fadeCounter >= fadeDelay)
            {
                // We make sure it's only put 1
                fadeCounter = 1;

                // We have to fade out
                fadingOut = true;
            }
        }
    }
}
