/*
 * Checks that the menu and HUD patches stop movement, shaking and flashing. Each test builds
 * minimal objects, calls the game methods directly, and asserts the resulting component state
 * along with which original methods were skipped. Helper builders set up a starting state the
 * patched calls must visibly change, such as a zero scale, an inactive visual or a white border.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace EpiVision.Tests;

public class MenuTests
{
    /// <summary>
    /// Builds a MenuManager with a Saves page and a Settings page, named like instantiated clones,
    /// each with an Image at "Save File Info/Panel". Tests can then check which page loses its
    /// panel.
    /// </summary>
    private static MenuManager Pages()
    {
        MenuManager menuManager = Plugin.Add<MenuManager>(null, "Menu Manager");
        foreach ((string name, MenuPageIndex index) in new[] { ("Menu Page Saves(Clone)", MenuPageIndex.Saves), ("Menu Page Settings(Clone)", MenuPageIndex.Settings) })
        {
            MenuPage page = Plugin.Add<MenuPage>(null, name);
            page.menuPageIndex = index;
            Plugin.Add<Image>(page, "Save File Info/Panel");
            menuManager.menuPages.Add(page);
        }
        return menuManager;
    }

    /// <summary>
    /// The out-of-battery visual starts inactive and the border starts white, so any change made by
    /// the warning call shows up in the asserts.
    /// </summary>
    private static BatteryVisualLogic Battery(bool warning)
    {
        BatteryVisualLogic battery = Plugin.Add<BatteryVisualLogic>(null, "Battery Visual");
        battery.batteryIsOutWarning = warning;
        battery.batteryOutVisual = Plugin.Make(battery, "Battery Out");
        battery.batteryOutVisual.SetActive(false);
        battery.batteryBorderMain = Plugin.Add<Image>(battery, "Border");
        battery.batteryBorderMain.color = new Color(1f, 1f, 1f);
        return battery;
    }

    /// <summary>
    /// The fill amount decides whether Update shows the bar: 0.5 keeps it visible and 0.005 hides
    /// it.
    /// </summary>
    private static OverchargeRoundBarUI OverchargeBar(float fill)
    {
        OverchargeRoundBarUI bar = Plugin.Add<OverchargeRoundBarUI>(null, "Overcharge");
        bar.roundBarObject = Plugin.Make(bar, "Round Bar");
        bar.roundBar = bar.roundBarObject.AddComponent<Image>();
        bar.roundBar.fillAmount = fill;
        return bar;
    }

    [Fact]
    public void MenusAndHudHoldStill()
    {
        using Plugin plugin = new Plugin();
        MenuManager menuManager = Pages();
        MenuTextInput input = Plugin.Add<MenuTextInput>(null, "Text Input");
        input.textCursor = Plugin.Add<Image>(input, "Cursor");
        MenuElementRegion region = Plugin.Add<MenuElementRegion>(null, "Region");
        region.fadePanel = Plugin.Add<Image>(region, "Fade");
        DataDirector dataDirector = Plugin.Add<DataDirector>(null, "Data Director");
        SemiUI semiUI = Plugin.Add<SemiUI>(null, "Semi UI");
        ValueScreen screen = Plugin.Add<ValueScreen>(null, "Value Screen");
        screen.displayText = Plugin.Add<TextMeshPro>(screen, "Display");
        screen.displayText.text = "$1K";
        // The shadow child holds "$2K" and the display holds "$1K". GlitchyText must return the
        // shadow's text.
        Plugin.Add<TextMeshPro>(screen, "Display/Shadow").text = "$2K";
        OverchargeRoundBarUI bar = OverchargeBar(0.5f);
        // The scale starts at zero, so the later check for Vector3.one shows that Update and Show
        // reset it.
        bar.roundBarObject.transform.localScale = Vector3.zero;
        BatteryVisualLogic battery = Battery(true);
        BatteryBarEffect barEffect = Plugin.Add<BatteryBarEffect>(null, "Battery Bar Effect");

        // Opening the Saves page must disable its panel image, while the Settings page, checked in
        // a later test, keeps its own.
        MenuPage saves = menuManager.PageOpen(MenuPageIndex.Saves, false);
        input.Start();
        region.Update();
        dataDirector.LoadSettings();
        semiUI.SemiUISpringShakeX(5f, 1f, 1f);
        semiUI.SemiUISpringShakeY(5f, 1f, 1f);
        string glitchyText = screen.GlitchyText();
        screen.DisplayLogic();
        bar.Update();
        bar.Show();
        battery.BatteryOutWarningVisuals();
        barEffect.Start();

        Assert.False(saves.transform.Find("Save File Info/Panel").GetComponent<Image>().enabled);
        Assert.False(input.textCursor.enabled);
        Assert.False(region.fadePanel.enabled);
        Assert.True(dataDirector.tutorialPlayed);
        // Both spring shakes must stay at zero even though a magnitude of 5 was requested.
        Assert.Equal((0f, 0f), (semiUI.springShakeX, semiUI.springShakeY));
        Assert.Equal("$2K", glitchyText);
        // After DisplayLogic, the display text must have this fixed color.
        Assert.Equal(new Color(1f, 0.5529f, 0f, 1f), screen.displayText.color);
        Assert.Equal(Vector3.one, bar.roundBarObject.transform.localScale);
        Assert.True(bar.roundBar.enabled);
        Assert.True(plugin.Instance.showOvercharge);
        // With the warning flag on, the out-of-battery visual must end up active and the border
        // solid red.
        Assert.True(battery.batteryOutVisual.activeSelf);
        Assert.Equal(new Color(1f, 0f, 0f, 1f), battery.batteryBorderMain.color);
        // Start must deactivate the battery bar effect's object.
        Assert.False(barEffect.gameObject.activeSelf);
        // AssertSkipped checks that the original bodies of the named methods did not run.
        Plugin.AssertSkipped(typeof(SemiUI), "SemiUISpringScale", "SemiUITextFlashColor");
        Plugin.AssertSkipped(typeof(BatteryVisualLogic), "BatteryVisualBounce", "BatteryChargeVisuals");
        Plugin.AssertSkipped(typeof(MenuSelectionBox), "MenuSelectionBoxSetTarget");
        Plugin.AssertSkipped(typeof(MenuElementAnimations), "UIAniNewInitialPosition", "UIAniNudgeX", "UIAniNudgeY", "UIAniRotate", "UIAniScale");
        Plugin.AssertSkipped(typeof(OverchargeRoundBarUI), "FlashColorLogic");
        Plugin.AssertSkipped(typeof(ArenaMessageUI), "ArenaText");
    }

    [Fact]
    public void OnlyTheSavesPageLosesItsPanelImage()
    {
        using Plugin plugin = new Plugin();

        MenuPage settings = Pages().PageOpen(MenuPageIndex.Settings, false);

        Assert.True(settings.transform.Find("Save File Info/Panel").GetComponent<Image>().enabled);
    }

    [Fact]
    public void NearlyEmptyOverchargeBarIsHidden()
    {
        using Plugin plugin = new Plugin();
        OverchargeRoundBarUI bar = OverchargeBar(0.005f);

        bar.Update();

        // At a fill of 0.005 the bar is scaled to zero and its image is disabled, unlike the 0.5
        // fill in the test above.
        Assert.Equal(Vector3.zero, bar.roundBarObject.transform.localScale);
        Assert.False(bar.roundBar.enabled);
    }

    [Fact]
    public void BatteryWithoutWarningIsLeftAlone()
    {
        using Plugin plugin = new Plugin();
        BatteryVisualLogic battery = Battery(false);

        battery.BatteryOutWarningVisuals();

        // Without the warning flag, the visual stays inactive and the border stays white.
        Assert.False(battery.batteryOutVisual.activeSelf);
        Assert.Equal(new Color(1f, 1f, 1f), battery.batteryBorderMain.color);
    }

    [Fact]
    public void TextInputWithoutCursorStarts()
    {
        using Plugin plugin = new Plugin();
        MenuTextInput input = Plugin.Add<MenuTextInput>(null, "Text Input");

        // Start must not throw when textCursor was never assigned.
        input.Start();

        Assert.Null(input.textCursor);
    }
}
