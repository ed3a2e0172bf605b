// Stand-in for the game's menu, HUD and settings classes.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public enum MenuPageIndex
{
    Saves,
    Settings
}

public class MenuPage : MonoBehaviour
{
    public MenuPageIndex menuPageIndex;
}

public class MenuScrollBox : MonoBehaviour
{
}

public class MenuElementCosmeticCategoryScroll : MonoBehaviour
{
}

public class MenuSelectionBoxColor
{
}

public class MenuManager : MonoBehaviour
{
    public List<MenuPage> menuPages = new List<MenuPage>();

    public MenuPage PageOpen(MenuPageIndex menuPageIndex, bool addedPageOnTop)
    {
        return menuPages.Find(page => page.menuPageIndex == menuPageIndex);
    }
}

public class MenuSelectionBox : MonoBehaviour
{
    public void MenuSelectionBoxSetTarget(Vector3 pos, Vector3 scale, MenuPage parentPage, bool isInScrollBox, MenuScrollBox menuScrollBox, MenuElementCosmeticCategoryScroll cosmeticScroll, Vector2 customScale, MenuSelectionBoxColor color)
    {
    }
}

public class MenuElementAnimations : MonoBehaviour
{
    public void UIAniNewInitialPosition(Vector2 position)
    {
    }

    public void UIAniNudgeX(float amount, float speed, float time)
    {
    }

    public void UIAniNudgeY(float amount, float speed, float time)
    {
    }

    public void UIAniRotate(float amount, float speed, float time)
    {
    }

    public void UIAniScale(float amount, float speed, float time)
    {
    }
}

public class MenuTextInput : MonoBehaviour
{
    public Image textCursor;

    public void Start()
    {
    }
}

public class MenuElementRegion : MonoBehaviour
{
    public Image fadePanel;

    public void Update()
    {
    }
}

public class SemiUI : MonoBehaviour
{
    public float springShakeX;
    public float springShakeY;

    public void SemiUISpringScale(float amount, float frequency, float time)
    {
    }

    public void SemiUITextFlashColor(Color color, float time)
    {
    }

    public void SemiUISpringShakeX(float amount, float frequency, float time)
    {
        springShakeX = amount;
    }

    public void SemiUISpringShakeY(float amount, float frequency, float time)
    {
        springShakeY = amount;
    }

    public void SemiUIResetAllShakeEffects()
    {
        springShakeX = 0f;
        springShakeY = 0f;
    }
}

public class DataDirector : MonoBehaviour
{
    public bool tutorialPlayed;

    public void LoadSettings()
    {
    }

    public void TutorialPlayed()
    {
        tutorialPlayed = true;
    }
}

public class ValueScreen : MonoBehaviour
{
    public TextMeshPro displayText;

    public string GlitchyText()
    {
        return "";
    }

    public void DisplayLogic()
    {
    }
}

public class OverchargeRoundBarUI : MonoBehaviour
{
    public Image roundBar;
    public GameObject roundBarObject;

    public void FlashColorLogic()
    {
    }

    public void Show()
    {
    }

    public void Update()
    {
    }
}

public class BatteryBarEffect : MonoBehaviour
{
    public void Start()
    {
    }
}

public class BatteryVisualLogic : MonoBehaviour
{
    public bool batteryIsOutWarning;
    public GameObject batteryOutVisual;
    public Image batteryBorderMain;

    public void BatteryVisualBounce()
    {
    }

    public void BatteryChargeVisuals()
    {
    }

    public void BatteryOutWarningVisuals()
    {
    }
}

public class ArenaMessageUI : MonoBehaviour
{
    public void ArenaText()
    {
    }
}

public class LoadingUI : MonoBehaviour
{
    public void LevelAnimationStart()
    {
    }
}

public class Map : MonoBehaviour
{
    public static Map Instance;

    public void ActiveSet(bool active)
    {
        transform.Find("Active").gameObject.SetActive(active);
    }
}
