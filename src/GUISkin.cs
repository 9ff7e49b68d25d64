/*
 * Chooses one of three serialized GUI skins, and a matching scale factor, from the current screen
 * width. The instance set in Awake is kept as the static Instance across scene loads.
 */
using UnityEngine;

public class GuiSkin : MonoBehaviour {
    [SerializeField] private GUISkin guiSkin;
    [SerializeField] private GUISkin guiSkin960;
    [SerializeField] private GUISkin guiSkin1280;
    public static GuiSkin Instance;

    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(this);
    }

    public GUISkin Skin
    {
        get
        {
            // Scale uses the same thresholds, so the skin and the scale always agree: a width of
            // 1000 picks guiSkin960 with scale 2, and a width of 800 picks guiSkin with scale 1.
            if (Screen.width >= 1280)
            {
                return guiSkin1280;
            }
            else if (Screen.width >= 960)
            {
                return guiSkin960;
            }
            else
            {
                return guiSkin;
            }
        }
    }
    
    public int Scale
    {
        get
        {
            if (Screen.width >= 1280)
            {
                return 3;
            }
            else if (Screen.width >= 960)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }
    }
}
