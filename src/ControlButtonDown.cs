/*
 * Drives the on-screen control buttons. The Up button toggles a saved preference that shows or
 * hides the Left and Right buttons, and two properties turn pointer hits on those buttons into
 * horizontal and vertical input. Hits are found by casting a ray from the camera tagged UICamera2d
 * through the mouse position against each button's collider. Presses also clear the matching
 * MainGame HandClick flag while that tutorial hint is active.
 */
using UnityEngine;
using Utils;

public class ControlButtonDown : MonoBehaviour
{

    public GameObject UpButton;
    public GameObject LeftButton;
    public GameObject RightButton;

    public UISprite BackgroundFront;
    public UISprite BackgroundBack;

    /// <summary>
    /// Set on mouse down and cleared on mouse up. Horizontal input counts only while it is true.
    /// </summary>
    private bool buttonPress;
    private Camera cam2d;
    Ray ray;
    RaycastHit hitInfo;

    void Awake()
    {
        refreshButton();
    }

    void refreshButton()
    {
        // Copies the preference into MainGame for other code to read, then swaps the background
        // sprites to match the mode.
        MainGame.instance.controlButtonShow = Prefs.GetBool(AlvaraConstants.CONTROL_BUTTON_SHOW);
        LeftButton.SetActive(MainGame.instance.controlButtonShow);
        RightButton.SetActive(MainGame.instance.controlButtonShow);

        if (MainGame.instance.controlButtonShow)
        {
            BackgroundFront.spriteName = "control_button";
            BackgroundBack.spriteName = "control_phone2";
        }
        else
        {
            BackgroundFront.spriteName = "control_phone";
            BackgroundBack.spriteName = "control_button2";
        }


    }

    void OnEnable()
    {
        refreshButton();
    }

    void Update()
    {
        // Toggling happens on release, and only when the release point hits the Up collider within
        // 10 units.
        if (Input.GetMouseButtonUp(0))
        {
            ray = Cam2d.ScreenPointToRay(Input.mousePosition);
            if (UpButton != null)
            {
                if (UpButton.collider.Raycast(ray, out hitInfo, 10f))
                {
                    // In the tutorial, toggling works while the first hint step is pending, or
                    // after all three steps are done. While step two or three is pending, it is
                    // blocked.
                    if (MainGame.instance.IsInTutorial())
                    {
                        if (MainGame.instance.HandClick1)
                        {
                            Prefs.SetValue(AlvaraConstants.CONTROL_BUTTON_SHOW, !Prefs.GetBool(AlvaraConstants.CONTROL_BUTTON_SHOW));
                            refreshButton();
                            if (MainGame.instance.tutorialPanel.transform.FindChild("HandClick1").gameObject.activeSelf)
                            {
                                MainGame.instance.HandClick1 = false;
                            }
                        }
                        else if (!MainGame.instance.HandClick1 && !MainGame.instance.HandClick2 && !MainGame.instance.HandClick3)
                        {
                            Prefs.SetValue(AlvaraConstants.CONTROL_BUTTON_SHOW, !Prefs.GetBool(AlvaraConstants.CONTROL_BUTTON_SHOW));
                            refreshButton();
                        }
                    }
                    else
                    {
                        Prefs.SetValue(AlvaraConstants.CONTROL_BUTTON_SHOW, !Prefs.GetBool(AlvaraConstants.CONTROL_BUTTON_SHOW));
                        refreshButton();
                    }
                    // Counted on every Up hit, even when the tutorial blocks the toggle.
                    MainGame.instance.controlButtonClickCount++;
                }
            }
            // Cleared before the down check below, so a frame that only releases ends with no
            // press held.
            buttonPress = false;
        }
        if (Input.GetMouseButtonDown(0))
        {
            buttonPress = true;
        }
    }
    public Camera Cam2d
    {
        get
        {
            if (cam2d == null)
            {
                // Searches the cameras only while none is cached. If several are tagged
                // UICamera2d, the last one found is used.
                foreach (Camera candidate in Camera.allCameras)
                {
                    if (candidate.tag == "UICamera2d")
                    {
                        cam2d = candidate;
                    }
                }
            }
            return cam2d;
        }
        set
        {
            cam2d = value;
        }
    }

    private float getButtonDownH;
    /// <summary>
    /// Pressing inside Left gives -1, inside Right gives +1, and hits on both give 0. With no press
    /// held, it returns 0. Any value set through the setter is overwritten on the next read.
    /// </summary>
    public float GetButtonDownH
    {
        get
        {
            ray = Cam2d.ScreenPointToRay(Input.mousePosition);

            float leftChange = 0;
            float rightChange = 0;
            if (LeftButton != null)
            {
                if (LeftButton.collider.Raycast(ray, out hitInfo, 100.0f) && buttonPress)
                {
                    if (MainGame.instance.tutorialPanel.transform.FindChild("HandClick2").gameObject.activeSelf)
                    {
                        MainGame.instance.HandClick2 = false;
                    }
                    leftChange = -1;
                }
                else
                {
                    leftChange = 0;
                }
            }

            if (RightButton != null)
            {
                if (RightButton.collider.Raycast(ray, out hitInfo, 100.0f) && buttonPress)
                {
                    if (MainGame.instance.tutorialPanel.transform.FindChild("HandClick3").gameObject.activeSelf)
                    {
                        MainGame.instance.HandClick3 = false;
                    }

                    rightChange = +1;
                }
                else
                {
                    rightChange = 0;
                }
            }
            getButtonDownH = leftChange + rightChange;
            return getButtonDownH;

        }
        set
        {
            getButtonDownH = value;
        }
    }

    private float getButtonDownV;
    /// <summary>
    /// Returns 1 while the pointer is over Up, whether pressed or not. With no Up button assigned,
    /// it returns the last stored value.
    /// </summary>
    public float GetButtonDownV
    {
        get
        {
            ray = Cam2d.ScreenPointToRay(Input.mousePosition);

            if (UpButton != null)
            {
                if (UpButton.collider.Raycast(ray, out hitInfo, 10f))
                {
                    getButtonDownV = 1;
                }
                else
                {
                    getButtonDownV = 0;
                }
            }
            return getButtonDownV;

        }
        set
        {
            getButtonDownV = value;
        }
    }
}
