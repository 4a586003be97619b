using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Interior screen controller: one finger pans the camera, two fingers zoom it, and it runs the
/// build menu, upgrade purchases and the timed crystal payout. Input is read only while the store
/// overlay is closed.
/// </summary>
public class InsideViewUIController : MonoBehaviour
{
    // Screen pressed???
    public static bool ScreenPressed;

    // Camera Things
    public Transform cameraTransform;
    /// <summary>
    /// Panning moves cameraTransform, while zooming changes cameraObject.orthographicSize, so zoom
    /// only shows on an orthographic camera.
    /// </summary>
    public Camera cameraObject;

    // Fade scene manager
    public FaderScenes faderScenes;

    // Music controller
    public InsideViewSoundController soundController;

    // Menus
    public GameObject menuUpgrade;
    public GameObject menuIncome;
    public GameObject buttonGetIncome;

    public Text menuUpgradeTitle;
    public Text menuUpgradeLevel;
    public Text menuUpgradePrice;
    public Text moneyText;
    public Text crystalsText;
    public Text crystalsPerDayText;
    public Text crystalsTimeText;

    // Buttons UI
    public GameObject buttonBack;
    public GameObject buttonBuild;
    public GameObject buttonCancel;
    public GameObject buttonCollect;
    public GameObject buttonStoreMoney;
    public GameObject buttonStoreCrystal;
    private Button buttonCollectButton;

    // Buttons
    public GameObject buttonSalesDesk;
    public GameObject buttonSalesDecoration;
    public GameObject buttonStaffDecoration;
    public GameObject buttonStaffEntertainment;
    public GameObject buttonBathroom;

    // Rects of buttons
    private RectTransform rectSalesDesk;
    private RectTransform rectSalesDecoration;
    private RectTransform rectStaffDecoration;
    private RectTransform rectStaffEntertainment;
    private RectTransform rectBathroom;

    // Buttons UI
    public Text priceSalesDesk;
    public Text priceSalesDecoration;
    public Text priceStaffDecoration;
    public Text priceStaffEntertainment;
    public Text priceBathroom;

    // Colors
    public Color priceEnoughColor;
    public Color priceNotEnoughColor;

    // Icons
    public GameObject crystalsIcon;
    public GameObject crystalsPerDayIcon;

    // Checks
    private bool isBuying;

    // Analytics controller
    private AnalyticsController analyticsController;

    // Controllers
    private InsideViewController insideViewController;
    private MainMenuSfxController sfxController;
    private AdManager adManager;

    // Choice
    private UpgradeType upgradeSelected;
    /// <summary>
    /// This is the price of the next level of upgradeSelected. It is cached when the upgrade menu
    /// opens and charged by ButtonUpgradeBuy.
    /// </summary>
    private int priceSelected;

    // Movement
    private float touchDirectionX;
    /// <summary>
    /// These are pan speeds in world units per second. CheckTouch sets them and UpdateMovement
    /// eases them back to zero, so the view keeps gliding after the finger stops.
    /// </summary>
    private float touchDirectionY;

    // Zoom
    private float touchZoom;
    /// <summary>
    /// touchZoom is a change in orthographic size per second and is eased to zero by UpdateZoom. An
    /// oldDistance of 0 means no earlier pinch distance is stored, so the next pinch frame only
    /// records a baseline.
    /// </summary>
    private float oldDistance;

    // Bounds
    private float minBoundX = -5.0f;
    /// <summary>
    /// These are limits on world X and Z, applied after every movement step. Camera height is never
    /// clamped.
    /// </summary>
    private float maxBoundX = 5.0f;
    private float minBoundZ = -6.0f;
    private float maxBoundZ = 1.5f;

    // Zoom Bounds
    private float minZoom = 1.5f;
    /// <summary>
    /// A smaller orthographic size shows less of the room, so 1.5 is the closest zoom and 4.0 the
    /// widest.
    /// </summary>
    private float maxZoom = 4.0f;

    /// <summary>
    /// Sets the idle layout: the income menu is shown, and build mode and the world upgrade buttons
    /// are hidden.
    /// </summary>
    private void Awake()
    {
        // Multitouch enabled
        Input.multiTouchEnabled = true;

        // Getters
        sfxController = GameObject.FindGameObjectWithTag("SfxController").GetComponent<MainMenuSfxController>();
        // These objects must exist in the scene under exactly these names and tag. Otherwise Find
        // returns null and the GetComponent call throws.
        adManager = GameObject.Find("AdManager").GetComponent<AdManager>();
        analyticsController = GameObject.Find("AnalyticsObject").GetComponent<AnalyticsController>();
        insideViewController = gameObject.GetComponent<InsideViewController>();
        buttonCollectButton = buttonCollect.GetComponent<Button>();
        rectSalesDesk = buttonSalesDesk.GetComponent<RectTransform>();
        rectSalesDecoration = buttonSalesDecoration.GetComponent<RectTransform>();
        rectStaffDecoration = buttonStaffDecoration.GetComponent<RectTransform>();
        rectStaffEntertainment = buttonStaffEntertainment.GetComponent<RectTransform>();
        rectBathroom = buttonBathroom.GetComponent<RectTransform>();

        // UI Managing
        buttonBack.SetActive(true);
        buttonBuild.SetActive(true);
        buttonCancel.SetActive(false);
        menuUpgrade.SetActive(false);
        menuIncome.SetActive(true);

        // Collect button interactable by time
        if (TimeStampManager.CheckTimeRevenue())
        {
            // Collect can be pressed only when the revenue timer reports the payout is due.
            buttonCollectButton.interactable = true;
        }
        else
        {
            buttonCollectButton.interactable = false;
        }

        // Buttons
        buttonSalesDesk.SetActive(false);
        buttonSalesDecoration.SetActive(false);
        buttonStaffDecoration.SetActive(false);
        buttonStaffEntertainment.SetActive(false);
        buttonBathroom.SetActive(false);

        // Update UI with money
        UpdateMoneyUI();
    }

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // While the store overlay is open, the back key, panning and zooming are all skipped. Any
        // glide speed already set is held, not decayed, until the overlay closes.
        if (!IAPManager.IsOpen)
        {
            // Exit app button
            if (Input.GetKeyDown(KeyCode.Escape) && !isBuying)
            {
                // Back is refused while isBuying is set, which matches the hidden Back button
                // during the post-purchase pause.
                ButtonGoMainMenu();
            }

            // Update stuff
            CheckTouch();
            // Touch is read before movement and zoom, so a gesture takes effect in the same frame.
            UpdateMovement();
            UpdateZoom();
        }
    }


    // Late update is called once per frame
    private void LateUpdate()
    {
        // Update time for revenue
        crystalsTimeText.text = TimeStampManager.RetrieveTimeRevenue();

        // Update button interactor
        if (TimeStampManager.CheckTimeRevenue())
        {
            // This only ever enables the button. It becomes non-interactable again only after
            // crystals are collected.
            buttonCollectButton.interactable = true;
        }
    }

    // Hide for buy
    private void HideUIBecauseBuy()
    {
        // After a purchase, navigation and store buttons disappear for 1.5 s, and isBuying blocks
        // the Escape key for the same time.
        buttonBack.SetActive(false);
        buttonBuild.SetActive(false);
        buttonCollect.SetActive(false);
        buttonStoreMoney.SetActive(false);
        buttonStoreCrystal.SetActive(false);

        isBuying = true;
        // Invoke finds the method by its name string, so renaming ShowUIBecauseBuy leaves these
        // buttons hidden with no compile error.
        Invoke("ShowUIBecauseBuy", 1.5f);
    }

    // Show for buy
    private void ShowUIBecauseBuy()
    {
        // This restores exactly the buttons HideUIBecauseBuy hid. buttonCancel and the menus keep
        // whatever state the purchase left them in.
        buttonBack.SetActive(true);
        buttonBuild.SetActive(true);
        buttonCollect.SetActive(true);
        buttonStoreMoney.SetActive(true);
        buttonStoreCrystal.SetActive(true);

        isBuying = false;
    }

    // When money is added update UI
    public void UpdateMoneyUI()
    {
        // Update text for money and crystals
        moneyText.text = PlayerPrefsController.PlayerMoney.ToString("###,###,##0");
        // "###,###,##0" groups thousands and always keeps one digit: 0 shows as "0" and 1234567 as
        // "1,234,567". The separator follows the current culture.
        crystalsText.text = PlayerPrefsController.PlayerCrystals.ToString("###,###,##0");
        crystalsPerDayText.text = PlayerPrefsController.Get_CrystalsPerDay().ToString("###,###,##0");
    }

    // Check if screen is being touched
    public void TouchOnScreen(bool _pressed)
    {
        // pressed?
        ScreenPressed = _pressed;
    }

    // Button store
    public void ButtonStore()
    {
        // Play sound
        sfxController.PlaySfx(0);

        // Instantiate Menu
        Instantiate(Resources.Load("CanvasPrefabs/CanvasIAP"));
    }

    // Button back
    public void ButtonGoMainMenu()
    {
        // Play sound
        sfxController.PlaySfx(0);

        // Call fade out for main menu new song
        faderScenes.FadeOut(SceneLoad.MainMenuNewSong);

        // Close sound
        soundController.Closing();
    }


    // Button build
    public void ButtonBuild()
    {
        // Play sound and show buttons
        sfxController.PlaySfx(0);

        // Hide controls
        buttonBack.SetActive(false);
        // Build mode swaps Back and Build for Cancel and replaces the income panel with the world
        // upgrade buttons.
        buttonBuild.SetActive(false);
        buttonCancel.SetActive(true);

        // Hide income menu
        menuIncome.SetActive(false);

        // Show buttons of world icons
        ShowWorldIcons();
    }

    // Show Icons
    private void ShowWorldIcons()
    {
        // Initialize scale of buttons
        rectStaffEntertainment.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        // The pulse target in ButtonUpgradeSelect is computed from this 0.4 base, so the reset
        // must happen before any selection tween starts.
        rectStaffDecoration.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        rectSalesDesk.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        rectSalesDecoration.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        rectBathroom.localScale = new Vector3(0.4f, 0.4f, 0.4f);

        // Cancel animations first to not overlap them
        LeanTween.cancel(buttonBathroom);
        LeanTween.cancel(buttonStaffDecoration);
        LeanTween.cancel(buttonStaffEntertainment);
        LeanTween.cancel(buttonSalesDecoration);
        LeanTween.cancel(buttonSalesDesk);

        // Bathroom price
        if (insideViewController.GetScenarioLvl(UpgradeType.Bathroom) + 1 < PlayerPrefsController.InsideUnlockedBathroom.Length)
        {
            // A button appears only while a next level exists, that is, while level + 1 is a valid
            // index into the unlocked array. The price array is read at that same index, so it
            // must be at least as long. Otherwise the button stays hidden as Awake or Cancel left
            // it.
            int _newPrice = PlayerPrefsController.InsidePriceBathroom[insideViewController.GetScenarioLvl(UpgradeType.Bathroom) + 1];

            // Show price
            priceBathroom.text = _newPrice.ToString("###,##0");

            // Color check
            if (_newPrice <= PlayerPrefsController.PlayerMoney)
            {
                // The color is only a hint. ButtonUpgradeBuy checks the money again at purchase
                // time.
                priceBathroom.color = priceEnoughColor;
            }
            else
            {
                priceBathroom.color = priceNotEnoughColor;
            }

            // Show button
            buttonBathroom.SetActive(true);
        }

        // Check what buttons need to be shown
        if (insideViewController.GetScenarioLvl(UpgradeType.SalesDesk) + 1 < PlayerPrefsController.InsideUnlockedSalesDesk.Length)
        {
            int _newPrice = PlayerPrefsController.InsidePriceSalesDesk[insideViewController.GetScenarioLvl(UpgradeType.SalesDesk) + 1];

            // Show price
            priceSalesDesk.text = _newPrice.ToString("###,##0");

            // Color check
            if (_newPrice <= PlayerPrefsController.PlayerMoney)
            {
                priceSalesDesk.color = priceEnoughColor;
            }
            else
            {
                priceSalesDesk.color = priceNotEnoughColor;
            }

            // Show button
            buttonSalesDesk.SetActive(true);
        }

        if (insideViewController.GetScenarioLvl(UpgradeType.SalesDecoration) + 1 < PlayerPrefsController.InsideUnlockedSalesDecoration.Length)
        {
            int _newPrice = PlayerPrefsController.InsidePriceSalesDecoration[insideViewController.GetScenarioLvl(UpgradeType.SalesDecoration) + 1];

            // Price Showing
            priceSalesDecoration.text = _newPrice.ToString("###,##0");

            // Color check
            if (_newPrice <= PlayerPrefsController.PlayerMoney)
            {
                priceSalesDecoration.color = priceEnoughColor;
            }
            else
            {
                priceSalesDecoration.color = priceNotEnoughColor;
            }

            buttonSalesDecoration.SetActive(true);
        }

        if (insideViewController.GetScenarioLvl(UpgradeType.StaffDecoration) + 1 < PlayerPrefsController.InsideUnlockedStaffDecoration.Length)
        {
            int _newPrice = PlayerPrefsController.InsidePriceStaffDecoration[insideViewController.GetScenarioLvl(UpgradeType.StaffDecoration) + 1];

            // Price showing
            priceStaffDecoration.text = _newPrice.ToString("###,##0");

            // Color check
            if (_newPrice <= PlayerPrefsController.PlayerMoney)
            {
                priceStaffDecoration.color = priceEnoughColor;
            }
            else
            {
                priceStaffDecoration.color = priceNotEnoughColor;
            }

            buttonStaffDecoration.SetActive(true);
        }

        // The StaffEnvironment upgrade is shown on the StaffEntertainment button and priced from
        // the StaffEntertainment arrays.
        if (insideViewController.GetScenarioLvl(UpgradeType.StaffEnvironment) + 1 < PlayerPrefsController.InsideUnlockedStaffEntertainment.Length)
        {
            int _newPrice = PlayerPrefsController.InsidePriceStaffEntertainment[insideViewController.GetScenarioLvl(UpgradeType.StaffEnvironment) + 1];

            // Price Showing
            priceStaffEntertainment.text = _newPrice.ToString("###,##0");

            // Color check
            if (_newPrice <= PlayerPrefsController.PlayerMoney)
            {
                priceStaffEntertainment.color = priceEnoughColor;
            }
            else
            {
                priceStaffEntertainment.color = priceNotEnoughColor;
            }

            buttonStaffEntertainment.SetActive(true);
        }
    }

    // Button cancel
    public void ButtonCancel()
    {
        // Play sound and show buttons
        sfxController.PlaySfx(0);

        // Scroll buttons
        buttonBack.SetActive(true);
        buttonBuild.SetActive(true);
        buttonCancel.SetActive(false);
        menuUpgrade.SetActive(false);

        // Show income menu
        menuIncome.SetActive(true);

        // Scroll world buttons
        buttonBathroom.SetActive(false);
        buttonSalesDesk.SetActive(false);
        buttonSalesDecoration.SetActive(false);
        buttonStaffDecoration.SetActive(false);
        buttonStaffEntertainment.SetActive(false);
    }

    // Button upgrade
    public void ButtonUpgradeSelect(int _upgradeSelected)
    {
        // Play sound and show buttons
        sfxController.PlaySfx(0);

        // Initialize scale of buttons
        rectStaffEntertainment.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        // _upgradeSelected is the index wired on the world buttons: 0 Bathroom, 1 StaffDecoration,
        // 2 StaffEnvironment, 3 SalesDecoration, 4 SalesDesk. The level shown is the stored level
        // + 2, which is the level reached by buying, counted from 1: a stored 0 shows "Level 2".
        rectStaffDecoration.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        rectSalesDesk.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        rectSalesDecoration.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        rectBathroom.localScale = new Vector3(0.4f, 0.4f, 0.4f);

        // Cancel animations first to not overlap them
        LeanTween.cancel(buttonBathroom);
        LeanTween.cancel(buttonStaffDecoration);
        LeanTween.cancel(buttonStaffEntertainment);
        LeanTween.cancel(buttonSalesDecoration);
        LeanTween.cancel(buttonSalesDesk);

        // This is one half of the ping-pong pulse. The pulse loops until the next cancel, either
        // here or in ShowWorldIcons.
        float _animDuration = 0.6f;

        switch (_upgradeSelected)
        {
            case 0:
                // Set upgrade
                upgradeSelected = UpgradeType.Bathroom;
                // Set price
                priceSelected = PlayerPrefsController.InsidePriceBathroom[insideViewController.GetScenarioLvl(upgradeSelected) + 1];

                // UI
                menuUpgradeTitle.text = PlayerPrefsController.languageManager.GetTextValue("UI_Inside.Bathroom");

                // Every case reads buttonSalesDesk's scale right after the reset to 0.4, so each
                // selected button pulses to 0.4 × 1.25 = 0.5.
                LeanTween.scale(buttonBathroom, buttonSalesDesk.transform.localScale * 1.25f, _animDuration).setLoopPingPong();
                break;

            case 1:
                // Set upgrade
                upgradeSelected = UpgradeType.StaffDecoration;
                // Set price
                priceSelected = PlayerPrefsController.InsidePriceStaffDecoration[insideViewController.GetScenarioLvl(upgradeSelected) + 1];

                // UI
                menuUpgradeTitle.text = PlayerPrefsController.languageManager.GetTextValue("UI_Inside.StaffDecoration");

                LeanTween.scale(buttonStaffDecoration, buttonSalesDesk.transform.localScale * 1.25f, _animDuration).setLoopPingPong();
                break;

            case 2:
                // Set upgrade
                upgradeSelected = UpgradeType.StaffEnvironment;
                // Set price
                priceSelected = PlayerPrefsController.InsidePriceStaffEntertainment[insideViewController.GetScenarioLvl(upgradeSelected) + 1];

                // UI
                menuUpgradeTitle.text = PlayerPrefsController.languageManager.GetTextValue("UI_Inside.StaffMedia");

                LeanTween.scale(buttonStaffEntertainment, buttonSalesDesk.transform.localScale * 1.25f, _animDuration).setLoopPingPong();
                break;

            case 3:
                // Set upgrade
                upgradeSelected = UpgradeType.SalesDecoration;
                // Set price
                priceSelected = PlayerPrefsController.InsidePriceSalesDecoration[insideViewController.GetScenarioLvl(upgradeSelected) + 1];

                // UI
                menuUpgradeTitle.text = PlayerPrefsController.languageManager.GetTextValue("UI_Inside.HallDecoration");

                LeanTween.scale(buttonSalesDecoration, buttonSalesDesk.transform.localScale * 1.25f, _animDuration).setLoopPingPong();
                break;

            case 4:
                // Set upgrade
                upgradeSelected = UpgradeType.SalesDesk;
                // Set price
                priceSelected = PlayerPrefsController.InsidePriceSalesDesk[insideViewController.GetScenarioLvl(upgradeSelected) + 1];

                // UI
                menuUpgradeTitle.text = PlayerPrefsController.languageManager.GetTextValue("UI_Inside.HallDesk");

                LeanTween.scale(buttonSalesDesk, buttonSalesDesk.transform.localScale * 1.25f, _animDuration).setLoopPingPong();
                break;

            // For an unknown index, upgradeSelected and priceSelected keep the previous choice,
            // and the menu below shows that choice.
            default:
                break;
        }

        // Show info
        menuUpgradeLevel.text = PlayerPrefsController.languageManager.GetTextValue("UI_Inside.Level") + " " + (insideViewController.GetScenarioLvl(upgradeSelected) + 2);

        // Price Showing
        menuUpgradePrice.text = priceSelected.ToString("###,##0");

        // Color check
        if (priceSelected <= PlayerPrefsController.PlayerMoney)
        {
            menuUpgradePrice.color = priceEnoughColor;
        }
        else
        {
            menuUpgradePrice.color = priceNotEnoughColor;
        }

        // Make menu appear
        menuUpgrade.SetActive(true);
    }

    // Button buy upgrade
    public void ButtonUpgradeBuy()
    {
        // Check if buy can be done
        if (PlayerPrefsController.PlayerMoney >= priceSelected)
        {
            // Analytics Event
            analyticsController.Send_UpgradeBought((int)upgradeSelected);

            // Play buy sound
            sfxController.PlaySfx(5);

            // Get old money for the count
            int _oldMoney = PlayerPrefsController.PlayerMoney;

            // Discount of the money
            PlayerPrefsController.PlayerMoney -= priceSelected;

            // Do a fancy text update
            LeanTween.value(gameObject, _oldMoney, PlayerPrefsController.PlayerMoney, 1f).setOnUpdate((float val) =>
            {
                // Update text
                moneyText.text = val.ToString("###,###,##0");
            });

            // Unlock.
            insideViewController.UnlockUpgrade(upgradeSelected);

            // Resources Text Anims
            LeanTween.scale(crystalsPerDayIcon, crystalsPerDayIcon.transform.localScale + new Vector3(0.8f, 0.8f, 0.8f), 1.0f).setEase(LeanTweenType.easeInBounce).setLoopPingPong(1);

            // Hide menu
            buttonBack.SetActive(true);
            // PlayerMoney already holds the reduced balance, and the value tween above only
            // animates the text. The layout then returns to the ButtonCancel state before
            // HideUIBecauseBuy takes over.
            buttonBuild.SetActive(true);
            buttonCancel.SetActive(false);
            menuUpgrade.SetActive(false);

            // Show income menu
            menuIncome.SetActive(true);

            // Scroll world buttons
            buttonBathroom.SetActive(false);
            buttonSalesDesk.SetActive(false);
            buttonSalesDecoration.SetActive(false);
            buttonStaffDecoration.SetActive(false);
            buttonStaffEntertainment.SetActive(false);

            // Hide ui for showing upgrade purchased
            HideUIBecauseBuy();
        }
        else
        {
            // No money then go IAP
            // Play sound
            sfxController.PlaySfx(0);

            // Instantiate Menu
            Instantiate(Resources.Load("CanvasPrefabs/CanvasIAP"));
        }
    }

    // Button collect crystals
    public void ButtonCollectCrystals()
    {
        // Check the stamp
        if (TimeStampManager.CheckTimeRevenue())
        {
            // Analytics Event
            analyticsController.Send_GetGems();

            // Play gems sound
            sfxController.PlaySfx(4);

            // Give crystals
            PlayerPrefsController.PlayerCrystals += PlayerPrefsController.PlayerCrystalsPerDay;

            // Change time stamp
            TimeStampManager.GiveRevenue(GameRules.TimeRevenue);

            // Save revenue catched on
            PlayerPrefsController.Save_RevenueCatched();

            // Change button UI interactable property
            buttonCollectButton.interactable = false;

            // Update UI for crystals
            UpdateMoneyUI();

            // Resources Text Anims
            LeanTween.scale(crystalsIcon, crystalsIcon.transform.localScale + new Vector3(0.8f, 0.8f, 0.8f), 1.0f).setEase(LeanTweenType.easeInBounce).setLoopPingPong(1);

            // Ad Check
            if (adManager.CheckRewardedVideo())
            {
                // Instantiate Menu
                Instantiate(Resources.Load("CanvasPrefabs/CanvasDialogGemsForVideo"));
            }
        }
    }

    // Method for checking the touch screen
    public void CheckTouch()
    {
        // Check if screen is being touched
        if (ScreenPressed)
        {
            // This runs only while ScreenPressed is set through TouchOnScreen. Single-finger
            // frames clear oldDistance, so a later pinch starts from a fresh baseline instead of
            // jumping.
            if (Input.touchCount == 1)
            {
                // Calculate if movement is possible
                Touch _touch = Input.GetTouch(0);

                // Old distance reset
                oldDistance = 0.0f;

                // New position
                switch (_touch.phase)
                {
                    // When touch is began set default positions
                    case TouchPhase.Began:
                        // A new touch cancels any glide still running from the previous swipe.
                        touchDirectionX = 0.0f;
                        touchDirectionY = 0.0f;
                        break;

                    // When touch is in the movement
                    case TouchPhase.Moved:
                        float _directionX = _touch.deltaPosition.x;
                        float _directionY = _touch.deltaPosition.y;

                        // Speed math formula
                        float _magnitudeX = new Vector3(_touch.deltaPosition.x, 0, 0).magnitude;
                        // Each magnitude is just the absolute delta on one axis. For example, 12
                        // px in 0.016 s gives 12 / 0.016 / 100 = 7.5 units per second.
                        float _magnitudeY = new Vector3(0, 0, _touch.deltaPosition.y).magnitude;

                        // Speed
                        float _speedX = (_magnitudeX / _touch.deltaTime) / 100.0f;
                        // A zero deltaTime with a nonzero delta gives infinity, and that axis then
                        // keeps its previous speed.
                        float _speedY = (_magnitudeY / _touch.deltaTime) / 100.0f;

                        // When magnitude calculated isn't infinity
                        if (!float.IsInfinity(_speedX))
                        {
                            // Check if it's going right or left
                            if (_directionX > 0)
                            {
                                // When an axis delta is exactly zero, neither branch runs and that
                                // axis keeps its earlier speed, so a purely sideways drag does not
                                // stop a forward glide.
                                touchDirectionX = _speedX;
                            }
                            else if (_directionX < 0)
                            {
                                touchDirectionX = -_speedX;
                            }
                        }

                        // When magnitude calculated isn't infinity
                        if (!float.IsInfinity(_speedY))
                        {
                            // Check if it's going forward or backward
                            if (_directionY > 0)
                            {
                                touchDirectionY = _speedY;
                            }
                            else if (_directionY < 0)
                            {
                                touchDirectionY = -_speedY;
                            }
                        }
                        break;
                }
            }
            else if (Input.touchCount == 2)
            {
                // Calculate if zoom is possible
                Touch _touch1 = Input.GetTouch(0);
                Touch _touch2 = Input.GetTouch(1);
                float _newDistance;

                // Set old direction touch
                touchDirectionX = 0.0f;
                // Pan speeds are zeroed on every two-finger frame so pinching never drifts the
                // view.
                touchDirectionY = 0.0f;

                // New position
                if (_touch1.phase == TouchPhase.Moved || _touch2.phase == TouchPhase.Moved)
                {
                    // The zoom step is 0.15 × the change in finger distance, and it replaces
                    // touchZoom rather than adding to it. For example, spreading from 200 to 240
                    // px sets 6, which shrinks the orthographic size and so zooms in.
                    _newDistance = Vector2.Distance(_touch1.position, _touch2.position);
                    /// New Distance check if it's not an infinity
                    if (!float.IsInfinity(_newDistance))
                    {
                        // Not 0 need (very first time that we touch)
                        if (oldDistance != 0)
                        {
                            // More then zoom in
                            if (oldDistance < _newDistance)
                            {
                                // Zoom in to be added
                                touchZoom = (_newDistance - oldDistance) * 0.15f;
                            }
                            else
                            {
                                // Zoom in to be subtracted
                                touchZoom = -(oldDistance - _newDistance) * 0.15f;
                            }
                        }

                        // Save new distance
                        oldDistance = _newDistance;
                    }
                }
                    // Reset if it ended
                else if (_touch1.phase == TouchPhase.Ended || _touch2.phase == TouchPhase.Ended || _touch1.phase == TouchPhase.Canceled || _touch2.phase == TouchPhase.Canceled)
                {
                    // Reset old distance
                    oldDistance = 0.0f;
                }
            }
            else if (Input.touchCount >= 3)
            {
                // If 3 or more touches then make all default
                touchDirectionX = 0.0f;
                // Three or more fingers stop panning, but a zoom already in progress still eases
                // out.
                touchDirectionY = 0.0f;
                oldDistance = 0.0f;
            }
        }
    }

    // Method for updating zoom
    private void UpdateZoom()
    {
        // Only move in that direction if it's true..
        if (touchZoom != 0.0f)
        {
            // Ease could dont work fine with calculating deltatime so I had to do that way
            float _touchEase = 30.0f * Time.deltaTime;

            // Update camera forward
            cameraObject.orthographicSize -= touchZoom * Time.deltaTime;

            // Boundaries
            if (cameraObject.orthographicSize > maxZoom)
            {
                // At 60 fps, a touchZoom of 6 changes the size by about 0.1 per frame. The size is
                // clamped into [minZoom, maxZoom] on every step.
                cameraObject.orthographicSize = maxZoom;
            }

            // Min boundaries
            if (cameraObject.orthographicSize < minZoom)
            {
                cameraObject.orthographicSize = minZoom;
            }

            // Ease positive
            if (touchZoom > 0.0f)
            {
                // touchZoom moves toward zero by 30 per second, so 6 fades out in 0.2 s. Clamping
                // at zero stops it overshooting into the opposite direction.
                touchZoom -= _touchEase;

                // If it reachs 0 then make it 0
                if (touchZoom < 0.0f)
                {
                    touchZoom = 0.0f;
                }
            }
            // Ease negative
            else if (touchZoom < 0.0f)
            {
                touchZoom += _touchEase;

                // If it reachs 0 then make it 0
                if (touchZoom > 0.0f)
                {
                    touchZoom = 0.0f;
                }
            }
        }
    }

    // Method for updating movement
    private void UpdateMovement()
    {
        // Only move in that direction if it's true..
        if (touchDirectionX != 0.0f || touchDirectionY != 0.0f)
        {
            // Set max speed value
            float _maxSpeed = 40.0f;

            // Ease could dont work fine with calculating deltatime so I had to do that way
            float _touchEase = 30.0f * Time.deltaTime;

            // Cap the speed max on right and left
            if (touchDirectionX > _maxSpeed)
            {
                // Each axis is capped at 40 units per second before moving, because a quick flick
                // with a tiny deltaTime can produce very large speeds.
                touchDirectionX = _maxSpeed;
            }
            else if (touchDirectionX < -_maxSpeed)
            {
                touchDirectionX = -_maxSpeed;
            }

            // Cap the speed max on forward and backward
            if (touchDirectionY > _maxSpeed)
            {
                touchDirectionY = _maxSpeed;
            }
            else if (touchDirectionY < -_maxSpeed)
            {
                touchDirectionY = -_maxSpeed;
            }

            // Rotation and change of position in X and Y
            Vector3 _cameraAngles = new Vector3(0f, 120f, 0f);
            // Forward is a fixed 120° yaw direction, not cameraTransform.forward, so vertical
            // drags stay level with the floor. It is perpendicular to cameraTransform.right when
            // the camera's own yaw is 120°.
            Vector3 _forward = Quaternion.Euler(_cameraAngles) * Vector3.forward;

            // Update camera right
            cameraTransform.position -= cameraTransform.right * touchDirectionX * Time.deltaTime;

            // Update camera forward
            cameraTransform.position -= (_forward * Time.deltaTime * touchDirectionY);

            // Right boundaries
            if (cameraTransform.position.x > maxBoundX)
            {
                // Each axis is clamped separately and the speed is left as it is, so the camera
                // slides along an edge instead of stopping.
                cameraTransform.position = new Vector3(maxBoundX, cameraTransform.position.y, cameraTransform.position.z);
            }

            // Left boundaries
            if (cameraTransform.position.x < minBoundX)
            {
                cameraTransform.position = new Vector3(minBoundX, cameraTransform.position.y, cameraTransform.position.z);
            }

            // Up boundaries
            if (cameraTransform.position.z > maxBoundZ)
            {
                cameraTransform.position = new Vector3(cameraTransform.position.x, cameraTransform.position.y, maxBoundZ);
            }

            // Down boundaries
            if (cameraTransform.position.z < minBoundZ)
            {
                cameraTransform.position = new Vector3(cameraTransform.position.x, cameraTransform.position.y, minBoundZ);
            }

            // Ease positive right
            if (touchDirectionX > 0.0f)
            {
                // Both axes decay toward zero by 30 units per second, so the 40 cap takes about
                // 1.33 s to stop. Snapping to zero when a step would cross it keeps the glide from
                // reversing.
                if ((touchDirectionX - _touchEase) > 0.0f)
                {
                    touchDirectionX -= _touchEase;
                }
                else
                {
                    touchDirectionX = 0.0f;
                }
            }
            // Ease negative left
            else if (touchDirectionX < 0.0f)
            {
                if ((touchDirectionX + _touchEase) < 0.0f)
                {
                    touchDirectionX += _touchEase;
                }
                else
                {
                    touchDirectionX = 0.0f;
                }
            }

            // Ease positive foward
            if (touchDirectionY > 0.0f)
            {
                if ((touchDirectionY - _touchEase) > 0.0f)
                {
                    touchDirectionY -= _touchEase;
                }
                else
                {
                    touchDirectionY = 0.0f;
                }
            }
            // Ease negative backward
            else if (touchDirectionY < 0.0f)
            {
                if ((touchDirectionY + _touchEase) < 0.0f)
                {
                    touchDirectionY += _touchEase;
                }
                else
                {
                    touchDirectionY = 0.0f;
                }
            }
        }
    }
}
