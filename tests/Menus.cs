/*
 * Drives the main menu, loading and gun store scenes through the Play helpers: each test starts on
 * a fresh main menu, clicks, toggles or slides controls, and checks shown panels, labels, the
 * loaded scene and saved preferences. The menus lead from animal to time of day to level, each
 * pick saved before the next panel opens, and a tapped level goes through the loading scene to the
 * hunt.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Menus : Play
{
    [Fact]
    public void MainMenuOpensWithFirstLaunchDefaultsAnAdAndTheCashAndEscapeQuits()
    {
        // A first launch saves sound on and sensivity 5, and the main menu shows one ad.
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(5f, PlayerPrefs.GetFloat("sensivity"));
        Assert.True(Find("sound").GetComponent<Toggle>().isOn);
        Assert.True(Find("Music").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, Ads());
        // Cash saved after the menu opened still shows by 8.9 s; the sensitivity hint is gone by
        // 9.1 s, and escape quits.
        PlayerPrefs.SetInt("Cash", 120);
        Run("wait 8.9");
        Assert.Equal("120", Label("cash"));
        Assert.True(Find("sensitivityHint").GetComponent<Text>().enabled);
        Run("wait 0.2");
        Assert.False(Find("sensitivityHint").GetComponent<Text>().enabled);
        Run("key escape");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void SoundToggleSavesTheSettingAndMusicAndClicksFollowIt()
    {
        // Turning sound off saves 0 and silences both the music and the menu's click sound;
        // turning it back on restores both.
        Run("toggle sound", "click play");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.False(Find("Music").GetComponent<AudioSource>().isPlaying);
        Assert.False(Find("MenuManager").GetComponent<AudioSource>().isPlaying);
        Run("toggle sound", "click play");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(Find("Music").GetComponent<AudioSource>().isPlaying);
        Assert.True(Find("MenuManager").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void MenuButtonsOpenThePanelsTheStorePagesAndTheGunStore()
    {
        // Rate and more open store pages, seen in the printed OpenURL lines, and store loads the
        // GunStore scene.
        Run("click play", "click setting", "click rate", "click more");
        Assert.True(Shown("SelectAnimal"));
        Assert.True(Shown("Settings"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Output);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", Output);
        Run("click store");
        Assert.Equal("GunStore", Application.loadedLevelName);
    }

    [Fact]
    public void SensitivitySliderShowsTheSavedValueAndSavesEachChange()
    {
        // One frame after the settings open, the slider shows the saved 5; each slide saves its
        // value, and both back and ok close the panel.
        Run("click setting", "wait 0.02");
        Assert.Equal(5f, Find("sensitivity").GetComponent<Slider>().value);
        Run("slide sensitivity 7.5");
        Assert.Equal(7.5f, PlayerPrefs.GetFloat("sensivity"));
        Run("click back");
        Assert.False(Shown("Settings"));
        Run("click setting", "click ok");
        Assert.False(Shown("Settings"));
    }

    [Fact]
    public void PickingAnAnimalSavesItUnlocksTwoLevelsOnceAndOpensTheTimeOfDay()
    {
        Run("click play", "click back");
        Assert.False(Shown("SelectAnimal"));
        // A first pick saves the animal and unlocks two levels, 0 and 1, while a later pick leaves
        // a saved 5 alone.
        Run("click play", "click bear");
        Assert.Equal("bear", PlayerPrefs.GetString("selectAnimal"));
        Assert.Equal(2, PlayerPrefs.GetInt("Levelbear"));
        Assert.True(Shown("SelectScene"));
        PlayerPrefs.SetInt("Levelbear", 5);
        Run("click bear");
        Assert.Equal(5, PlayerPrefs.GetInt("Levelbear"));
    }

    [Fact]
    public void PickingTheTimeOfDaySavesItAndOpensTheLevelsAndBothBacksClose()
    {
        Run("click play", "click pig", "click night");
        Assert.Equal("night", PlayerPrefs.GetString("Scene"));
        Assert.True(Shown("SelectLevel"));
        Run("click back");
        Assert.False(Shown("SelectLevel"));
        Assert.True(Shown("SelectScene"));
        Run("click back");
        Assert.False(Shown("SelectScene"));
    }

    [Fact]
    public void OnlyUnlockedLevelsCanBeTappedAndATapSavesTheLevelAndLoads()
    {
        // With two levels unlocked, level 2 is refused and the scene stays; level 1 saves its
        // index and loads.
        Run("click play", "click pig", "click day", "click 2");
        Assert.Contains("2 can't be tapped now", Output);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Run("click 1");
        Assert.Equal(1, PlayerPrefs.GetInt("Leveluppig"));
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingShowsAnAdFillsTheBarAndPlayOpensTheHunt()
    {
        // Loading shows a second ad and keeps play disabled until the bar fills, within 0.5 s.
        Run("click play", "click pig", "click day", "click 0", "wait 0.02");
        Assert.Equal(2, Ads());
        Assert.False(Find("play").GetComponent<Button>().interactable);
        Run("wait 0.5");
        Assert.Equal(1f, Find("progress").GetComponent<Slider>().value);
        Assert.Equal(" Press Play Button..", Label("loadingText"));
        Run("click play");
        Assert.Equal("Gameplay", Application.loadedLevelName);
    }

    [Fact]
    public void GunStoreBrowsesWithinItsEndsBuysWithCashAndEquips()
    {
        PlayerPrefs.SetInt("Cash", 500);
        Run("click store", "wait 0.02");
        // The first gun disables Previous; gun 1 has power 45, fails to buy with 500 cash and buys
        // with 700, leaving 100, so it costs 600.
        Assert.False(Find("Previous").GetComponent<Button>().interactable);
        Run("click Next", "click Buy");
        Assert.Equal(45f, Find("power").GetComponent<Slider>().value);
        Assert.True(Shown("FailedDialog"));
        Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(0, PlayerPrefs.GetInt("BuyGun_1"));
        Run("click ok");
        Assert.False(Shown("FailedDialog"));
        PlayerPrefs.SetInt("Cash", 700);
        Run("click Buy");
        Assert.True(Shown("SuccessDialog"));
        Assert.Equal(100, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("BuyGun_1"));
        Run("click ok", "click Equipe");
        Assert.Equal(1, PlayerPrefs.GetInt("EquipeGun"));
        Assert.True(Shown("Equiped"));
        Assert.Equal("100", Label("cash"));
        // Three more Next clicks reach the last gun, M24, and disable Next.
        Run("click Next", "click Next", "click Next");
        Assert.True(Shown("M24_image"));
        Assert.False(Find("Next").GetComponent<Button>().interactable);
        Run("click back");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
