/*
 * Runs the menu side of the game around the runs themselves. On wake it sets the audio toggles and
 * starts menu music. It then starts the Heyzap ads, waits through a startup delay before showing
 * the home panel, and seeds saved defaults on a player's first run. buttonClicked resets
 * GameManager's per-run statics and starts GamePlayManager's coroutines by name; gameOver stops
 * those same coroutines, banks the run's money and distance, steps through the result panels and
 * offers an incentivized ad whose completion doubles the run's money. Panels are reached by fixed
 * index into popupBG, and settings live in PlayerPrefs through GameManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Heyzap;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class GeneralFunctions : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and read by the static ad listener, which has no other way to reach this
    /// object.
    /// </summary>
    public static GeneralFunctions instance;
    /// <summary>
    /// Panels are addressed by position, so inspector order matters: the code treats 0 as home, 2
    /// as the exit prompt and 4 as the panel shown at the end of gameOver, and also uses 1, 3, 7,
    /// 10, 14 and 15.
    /// </summary>
    public GameObject[] popupBG;
    public GameObject[] freeGiftTimer;


    /// <summary>
    /// Indexes 0 and 1 are the sound on and off icons, 2 and 3 the music on and off icons;
    /// soundMusicTexts holds the sound label at 0 and the music label at 1.
    /// </summary>
    public GameObject[] soundMusicImages;
    public GameObject[] vibrationImages;
    public Button showVideoAds;
    public Image videoImage;

    public Text[] soundMusicTexts;
    public Text[] vibrationText;
    public InputField nameField;

    /// <summary>
    /// gamePlayMusic plays during runs and bgPlayerMusic in menus; run start and gameOver pause one
    /// and resume the other, and only when music is on.
    /// </summary>
    public AudioSource gamePlayMusic, extraMusic, bgPlayerMusic;
    public AudioClip buttonSound, raceNowSound, blastCarSound, cashCollectedSound, unlockCarSound;
    public AudioClip[] bgMusic;
    public GameObject soundObject, musicObject, playBtnObject, reflectionObject, okBtnObject, okReflectionObject;
    public GameObject randomPowerObject, popingObject;
    [HideInInspector] public bool isBoosterPowerup, isBombPowerup, isMagnetPowerup, isRoofGunPowerup, isSpeedx1Powerup;
    public Button[] buttonObject;
    /// <summary>
    /// quest1 and quest2 are read from PlayerPrefs once the startup wait ends, -1 for a new player;
    /// timer and popingTimer count coroutine passes and are never reset here.
    /// </summary>
    [HideInInspector] public int quest1, quest2, timer, popingTimer;
    // UI Panel Animation Holder
    public Animator[] panelAnimators;

    /// <summary>
    /// Applies the saved audio settings to the toggle icons before starting music, and only then
    /// publishes instance, so neither call may use it.
    /// </summary>
    private void Awake()
    {
        gamePlayMusic.Pause();
        OnLoadSoundMusicOnOff();
        playerBackGroundMusic();
        
        instance = this;
    }

    void Start()
    {
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
        // A new player gets both quest numbers set to -1 here; waitForStartGame reads them back
        // into quest1 and quest2.
        if (GameManager.getFirstRun() == 0)
        {
            PlayerPrefs.SetInt("quest1Number", -1);
            PlayerPrefs.SetInt("quest2Number", -1);
        }
        isBoosterPowerup = false;
        isBombPowerup = false;
        isMagnetPowerup = false;
        isRoofGunPowerup = false;
        isSpeedx1Powerup = false;

        // The menu starts in the game-over state; in this class only the playGame button clears
        // it.
        GameManager.isGameOver = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Started by name so the coroutine can restart itself the same way.
        StartCoroutine("waitForStartGame");
        // The listener is attached before the first fetch so a completed ad's result reaches it.
        HZIncentivizedAd.SetDisplayListener(listener);
        HZIncentivizedAd.Fetch();
        HZVideoAd.Fetch();
    }

    void OnScoreLoadScore(string leaderboardName, IScore scores)
    {
        if (scores != null)
        {
            Debug.Log("Score " + scores.value);
            // IScore.value is a long; the cast keeps only the low 32 bits if it is out of int
            // range.
            PlayerPrefs.SetInt("MyScore", (int) scores.value);
        }
        else
            print("no score");
    }

    /// <summary>
    /// Each pass waits 0.5 s of scaled time and starts a fresh copy of itself until timer reaches
    /// 20, so the home panel appears after about 10 s at normal time scale.
    /// </summary>
    IEnumerator waitForStartGame()
    {
        yield return new WaitForSeconds(0.5f);
        timer++;
        if (timer >= 20)
        {
            if (GameManager.getFirstRun() == 0)
            {
                // LayFoundation stores car 0 and gun -1, but the next two lines then overwrite
                // both with GameManager's current player choices.
                LayFoundation();
                popupBG[7].SetActive(true);
                GameManager.setUserSelectedCAR(GameManager.playerSelectedCar);
                GameManager.setUserSelectedGUN(GameManager.playerSelectedGun);
            }
            quest1 = PlayerPrefs.GetInt("quest1Number");
            quest2 = PlayerPrefs.GetInt("quest2Number");
            // Swaps panel 3 for the home panel; this runs for every player, not only new ones.
            popupBG[3].SetActive(false);
            popupBG[0].SetActive(true);
        }
        else
            StartCoroutine("waitForStartGame");
    }

    /// <summary>
    /// Seeds first-run saves: vibration on, level 0, 25 distance to the next level, car 0 with no
    /// gun (-1), five power-ups priced 1000 each, ten quests, money and grand total of 2000, rank 1
    /// and achievements 0 to 3.
    /// </summary>
    void LayFoundation()
    {
        PlayerPrefs.SetInt("Vibrate", 1);
        PlayerPrefs.SetInt("Level", 0);
        PlayerPrefs.SetInt("DistanceToLevelUp", 25);
        
        GameManager.setUserSelectedCAR(0);
        GameManager.setUserSelectedGUN(-1);

        GameManager.SetPowerUpValue("2x", 2);
        GameManager.SetPowerUpPrice("2xPrice", 1000);

        GameManager.SetPowerUpValue("health", 0);
        GameManager.SetPowerUpPrice("healthPrice", 1000);
        
        GameManager.SetPowerUpValue("magnet", 5);
        GameManager.SetPowerUpPrice("magnetPrice", 1000);
        
        GameManager.SetPowerUpValue("roofGun", 5);
        GameManager.SetPowerUpPrice("roofGunPrice", 1000);
        
        GameManager.SetPowerUpValue("gold", 0);
        GameManager.SetPowerUpPrice("goldPrice", 1000);

        GameManager.InitiateQuest("car");
        GameManager.InitiateQuest("gun");
        GameManager.InitiateQuest("Quest1");
        GameManager.InitiateQuest("Quest2");
        GameManager.InitiateQuest("destroyedTrucks");
        GameManager.InitiateQuest("destroyedTaxi");
        GameManager.InitiateQuest("destroyedYellowCar");
        GameManager.InitiateQuest("roadBlockHit");
        GameManager.InitiateQuest("grantMoney");
        GameManager.InitiateQuest("goldPerRun");
        
        GameManager.SetQuestProgress("notification", 0);
        GameManager.SetMoneyAdder(0);
        GameManager.setTotalMoney(2000);
        GameManager.setGrantTotalMoney(2000);
        GameManager.SetQuestProgress("notification", 0);
        PlayerPrefs.SetInt("CurrentRank", 1);

        for (int i = 0; i < 4; i++)
        {
            GameManager.AchievementInitiater(i);
        }
    }

    // Update is called once per frame
    void Update()
    {
        CheckForExitPress();
        // Clamps both saved money totals to 99999 each frame, so a larger sum banked by gameOver
        // or the ad reward is cut back on the next frame; for example 99800 plus 500 becomes
        // 99999.
        if (GameManager.getTotalMoney() > 99999)
            GameManager.setTotalMoney(99999);
        if (GameManager.getGrantTotalMoney() > 99999)
            GameManager.setGrantTotalMoney(99999);
    }

    /// <summary>
    /// The home and other flags are recomputed on each press; exitScreenActiveFlag persists between
    /// presses and frames.
    /// </summary>
    bool homeScreenActiveFlag, otherScreenActiveFlag;
    
    /// <summary>
    /// isExitPress is set when the exit prompt opens and cleared only by exitScene.
    /// </summary>
    private bool isExitPress = false, exitScreenActiveFlag;

    private bool isPlayBtnAnimation, isReflectionAnimation, isOkBtnAnim, isReflectionAnim, isRandomPower;

    private void CheckForExitPress()
    {
        // Menu is read with GetKey, so it stays true on every frame the key is held, and
        // isExitPress blocks it.
        if ((!isExitPress && Input.GetKey(KeyCode.Menu)) || (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home)))
        {
            homeScreenActiveFlag = popupBG[0].activeSelf;
            otherScreenActiveFlag = false;

            foreach (var screens in popupBG)
            {
                // Panels named in this list are ignored; of the rest, the exit prompt only sets
                // its flag, while the first other open panel is closed and the loop stops, so one
                // press closes one panel.
                if (screens.activeSelf && !screens.name.Equals("HomeScreenPanel") && !screens.name.Equals("TabToStartScenePanel") && !screens.name.Equals("LoadingScenePanel") && !screens.name.Equals("ResultScenePanel") && !screens.name.Equals("TutorialScenePanel") && !screens.name.Equals("PopUp") && !screens.name.Equals("UpgradeConfirmationPanel") && !screens.name.Equals("ConfirmationPanel") && !screens.name.Equals("LevelUpRewardPanel") && !screens.name.Equals("RankUpRewardPanel") && !screens.name.Equals("EmptyPanel"))
                {
                    if (screens.name.Equals("ExitGameScenePanel"))
                    {
                        exitScreenActiveFlag = true;
                    }
                    else
                    {
                        otherScreenActiveFlag = true;
                        screens.SetActive(false);
                        break;
                    }
                }
            }

            // Example: on the home panel with nothing else open, a press opens popupBG[2];
            // pressing Escape again, with the prompt's flag still set, closes it.
            if (homeScreenActiveFlag && !otherScreenActiveFlag && !exitScreenActiveFlag)
            {
                isExitPress = true;
                popupBG[2].SetActive(true);
                exitScreenActiveFlag = true;
            }
            else if (homeScreenActiveFlag && !otherScreenActiveFlag && exitScreenActiveFlag)
            {
                popupBG[2].SetActive(false);
                exitScreenActiveFlag = false;
            }
        }
    }

    /// <summary>
    /// Handles the exit prompt's answer: true quits the application, false hides the prompt; both
    /// clear isExitPress so the Menu key works again.
    /// </summary>
    public void exitScene(bool isFlag)
    {
        if (isFlag == true)
        {
            Application.Quit();
        }
        else if (isFlag == false)
        {
            popupBG[2].SetActive(false);
            exitScreenActiveFlag = false;
        }

        isExitPress = false;
    }

    /// <summary>
    /// Only logs the grand total.
    /// </summary>
    void ReportAchievement()
    {
        print("Score...." + GameManager.getGrantTotalMoney());
    }


    /// <summary>
    /// Dispatches UI button names; an unmatched name does nothing.
    /// </summary>
    public void buttonClicked(string name)
    {
        switch (name)
        {
            case "playGame":
                if (GameManager.isMusicOnOff())
                {
                    bgPlayerMusic.Pause();
                    gamePlayMusic.UnPause();
                    if (raceNowSound)
                        AudioSource.PlayClipAtPoint(raceNowSound, Camera.main.transform.position);
                }

                // Level / 20 is integer division, so levels 0 to 19 give speed 8 and level 45
                // gives 10.
                GameManager.roadSpeed = 8f + (PlayerPrefs.GetInt("Level") / 20);
                GameManager.enemyCarSpeed = 3f;
                // These are per-run statics: GameManager.totalMoney is the run's earnings, apart
                // from the saved total behind getTotalMoney, to which gameOver adds it.
                GameManager.totalEnemyDestroy = 0;
                GameManager.totalMoney = 0;
                GameManager.totalDistance = 0;

                GameManager.totalBonus = 0;
                GameManager.isDestroy = false;
                GameManager.isGameOver = false;
                GameManager.isGamePause = false;
                GameManager.isTabToStart = false;

                PlayerScript.instance.healthImg.fillAmount = 1f;
                PlayerScript.instance.progressbarvalue = PlayerScript.instance.newValue = 1f;
                GamePlayManager.instance.bulletFireRate();
                GamePlayManager.instance.parentPlayerCar.transform.position = new Vector3(0, -3.3f, 0);
                // Started by name so gameOver can stop the same three by name.
                GamePlayManager.instance.StartCoroutine("waitForMissile");
                GamePlayManager.instance.StartCoroutine("waitForBridgeGenerate");
                GamePlayManager.instance.StartCoroutine("waitForDistance");
                DistanceInformer.instance.SetCarPosition();
                // Slows the game to 0.15 speed; GoHome sets it back to 1, and WaitForSeconds
                // delays in this class stretch while it holds.
                Time.timeScale = 0.15f;
                popupBG[0].SetActive(false);
                popupBG[1].SetActive(true);
                break;
            case "okayBtn":
                popupBG[0].SetActive(true);
                popupBG[4].SetActive(false);
                break;
            case "videoAds":
                // Shows a video if one is loaded and fetches the next; otherwise it only fetches
                // so a later tap may succeed.
                if (HZVideoAd.IsAvailable())
                {
                    HZVideoAd.Show();
                    HZVideoAd.Fetch();
                }
                else
                {
                    HZVideoAd.Fetch();
                }

                break;
            case "retry":
                // Reruns the playGame setup, then swaps the result panel for panel 1.
                buttonClicked("playGame");
                popupBG[4].SetActive(false);
                popupBG[1].SetActive(true);
                break;
            case "upgradeOkay":
                popupBG[10].SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Ends a run: it records the gold quest and switches music. It enables the double-money button
    /// when a video is ready and stops the run's coroutines. It banks distance and money, then
    /// steps through the closing panels before restoring the player and offering an incentivized
    /// ad.
    /// </summary>
    public IEnumerator gameOver()
    {
        Destroy(DistanceInformer.instance.flagObjects);
        GamePlayManager.instance.playerPosX = new Vector3();

        GameManager.SetQuestProgress("goldPerRun", GameManager.totalMoney);
        // The quest completes only when the run's gold is strictly above the stored condition; an
        // equal amount does not count.
        if (GameManager.totalMoney > PlayerPrefs.GetInt("ConditionGoldPerRun"))
            GameManager.SetQuestAsCompleted("goldPerRun");
        print("Report Score...");
        ReportAchievement();
        if (GameManager.isMusicOnOff())
        {
            bgPlayerMusic.UnPause();
            // Picks a fresh random menu track; Random.Range with ints excludes the upper bound, so
            // any index is valid for a non-empty array.
            bgPlayerMusic.clip = bgMusic[Random.Range(0, bgMusic.Length)];
            bgPlayerMusic.Play();
            gamePlayMusic.Pause();
        }

        if (HZVideoAd.IsAvailable())
        {
            showVideoAds.interactable = true;
            Color tmpColor = videoImage.color;
            tmpColor.a = 1f;
            videoImage.color = tmpColor;
        }

        GamePlayManager.instance.StopCoroutine("waitForMissile");
        GamePlayManager.instance.StopCoroutine("waitForBridgeGenerate");
        GamePlayManager.instance.StopCoroutine("waitForDistance");

        // Adds this run's distance to the saved total.
        GameManager.SetTotalDistance(GameManager.GetTotalDistance() + GameManager.GetPerRunDistance());

        GamePlayManager.instance.magnetEffect.SetActive(false);
        GamePlayManager.instance.roofGun.SetActive(false);
        GameManager.isGameOver = true;
        // Banks the run's money into both saved totals; Update caps them at 99999.
        GameManager.setTotalMoney(GameManager.getTotalMoney() + GameManager.totalMoney);
        GameManager.setGrantTotalMoney(GameManager.getGrantTotalMoney() + GameManager.totalMoney);

        Destroy(GamePlayManager.instance.tempBridgeObject);
        GamePlayManager.instance.tempBridgeObject = null;
        // Timing in scaled seconds: 0.1, then panel 15; 5.7 more only if panel 14 is open; 0.2,
        // then the result panel; 0.6, then the player is restored. That is 6.6 s with panel 14
        // open and 0.9 s without.
        yield return new WaitForSeconds(0.1f);
        popupBG[15].SetActive(true);
        if (popupBG[14].activeSelf)
            yield return new WaitForSeconds(5.7f);
        popupBG[14].SetActive(false);
        yield return new WaitForSeconds(0.2f);
        popupBG[4].SetActive(true);
        popupBG[15].SetActive(false);
        yield return new WaitForSeconds(0.6f);
        GameManager.isDestroy = true;
        PlayerScript.instance.doubleBullet.GetComponent<SpriteRenderer>().enabled = true;
        PlayerScript.instance.singleBullet.GetComponent<SpriteRenderer>().enabled = true;
        PlayerScript.instance.playerShadowObject.SetActive(true);
        // FindGameObjectWithTag returns a single object, so only the first Player found is
        // re-enabled.
        GameObject.FindGameObjectWithTag("Player").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.FindGameObjectWithTag("Player").GetComponent<BoxCollider2D>().enabled = true;
        StartCoroutine("DisplayAds");
    }

    /// <summary>
    /// A field initializer cannot use this object's instance members, so the lambda goes through
    /// the static instance; only the incentivized_result_complete state grants the reward.
    /// </summary>
    private HZIncentivizedAd.AdDisplayListener listener = (adState, adTag) =>
    {
        if (adState.Equals("incentivized_result_complete"))
        {
            // The user has watched the entire video and should be given a reward.
            instance.On2xVideoButtonClick();
        }
    };

    /// <summary>
    /// Waits 1 s after gameOver's panels, then shows an incentivized ad if one is ready, fetching
    /// the next either way.
    /// </summary>
    IEnumerator DisplayAds()
    {
        yield return new WaitForSeconds(1f);
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
            HZIncentivizedAd.Fetch();
        }
        else
            HZIncentivizedAd.Fetch();
    }

    /// <summary>
    /// Blinks popingObject every 0.3 s: odd counts show it and even counts hide it. From 0 it runs
    /// 16 passes and ends at 16, hidden; popingTimer is not reset, so a later start continues from
    /// there.
    /// </summary>
    IEnumerator waitForTextPopingInNameScene()
    {
        yield return new WaitForSeconds(0.3f);
        popingTimer++;
        if (popingTimer % 2 == 0)
            popingObject.SetActive(false);
        else
            popingObject.SetActive(true);
        if (popingTimer <= 15)
            StartCoroutine("waitForTextPopingInNameScene");
    }

    /// <summary>
    /// Always starts a random clip first, then, when music is on, picks and plays another random
    /// one; when off, it pauses the just-started clip.
    /// </summary>
    public void playerBackGroundMusic()
    {
        bgPlayerMusic.clip = bgMusic[Random.Range(0, bgMusic.Length)];
        bgPlayerMusic.Play();
        if (GameManager.isMusicOnOff())
        {
            bgPlayerMusic.UnPause();
            bgPlayerMusic.clip = bgMusic[Random.Range(0, bgMusic.Length)];
            bgPlayerMusic.Play();
        }
        else if (!(GameManager.isMusicOnOff()))
        {
            bgPlayerMusic.Pause();
        }
    }

    /// <summary>
    /// Plays the click at the camera's position only when sound is on and a clip is assigned.
    /// </summary>
    public void buttonPlaySound()
    {
        if (GameManager.isSoundOnOff())
        {
            if (buttonSound)
                AudioSource.PlayClipAtPoint(buttonSound, Camera.main.transform.position);
        }
    }

    public void LeaderBoard()
    {
    }

    /// <summary>
    /// Reads the setting, writes 1 when it reads on and 0 when off, and shows the icon and label
    /// opposite to the reading; playerBackGroundMusic then rereads it to play or pause.
    /// </summary>
    public void MusicOnOff()
    {
        if (GameManager.isMusicOnOff())
        {
            GameManager.setMusicOnOff(1);
            soundMusicImages[2].SetActive(false);
            soundMusicImages[3].SetActive(true);
            soundMusicTexts[1].text = "MUSIC OFF";
        }
        else if (!GameManager.isMusicOnOff())
        {
            GameManager.setMusicOnOff(0);
            soundMusicImages[3].SetActive(false);
            soundMusicImages[2].SetActive(true);
            soundMusicTexts[1].text = "MUSIC ON";
        }

        playerBackGroundMusic();
    }

    /// <summary>
    /// Same pattern as MusicOnOff for sound, with icons 0 and 1 and label 0, but it touches no
    /// audio source.
    /// </summary>
    public void SoundOnOff()
    {
        if (GameManager.isSoundOnOff())
        {
            GameManager.setSoundOnOff(1);
            soundMusicImages[0].SetActive(false);
            soundMusicImages[1].SetActive(true);
            soundMusicTexts[0].text = "SOUND OFF";
        }
        else if (!GameManager.isSoundOnOff())
        {
            GameManager.setSoundOnOff(0);
            soundMusicImages[1].SetActive(false);
            soundMusicImages[0].SetActive(true);
            soundMusicTexts[0].text = "SOUND ON";
        }
    }

    /// <summary>
    /// Shows each toggle's icon and label to match the current reading: on uses icons 0 and 2 and
    /// vibration icon 0, off uses 1 and 3 and vibration icon 1.
    /// </summary>
    void OnLoadSoundMusicOnOff()
    {
        if (GameManager.isSoundOnOff())
        {
            soundMusicImages[1].SetActive(false);
            soundMusicImages[0].SetActive(true);
            soundMusicTexts[0].text = "SOUND ON";
        }
        else if (!GameManager.isSoundOnOff())
        {
            soundMusicImages[0].SetActive(false);
            soundMusicImages[1].SetActive(true);
            soundMusicTexts[0].text = "SOUND OFF";
        }

        if (GameManager.isMusicOnOff())
        {
            soundMusicImages[3].SetActive(false);
            soundMusicImages[2].SetActive(true);
            soundMusicTexts[1].text = "MUSIC ON";
        }
        else if (!GameManager.isMusicOnOff())
        {
            soundMusicImages[2].SetActive(false);
            soundMusicImages[3].SetActive(true);
            soundMusicTexts[1].text = "MUSIC OFF";
        }

        // A stored 1 is on, as EnemyScript reads it; a new player's missing key is on too, as
        // LayFoundation then stores it.
        if (PlayerPrefs.GetInt("Vibrate", 1) == 1)
        {
            vibrationImages[1].SetActive(false);
            vibrationImages[0].SetActive(true);
            vibrationText[0].text = "VIBRATION ON";
        }
        else
        {
            vibrationImages[0].SetActive(false);
            vibrationImages[1].SetActive(true);
            vibrationText[0].text = "VIBRATION OFF";
        }
    }

    /// <summary>
    /// Entry and exit only set the Animator's pullDown bool; the index must lie within
    /// panelAnimators.
    /// </summary>
    public void AnimatePanelEntry(int panelIndex)
    {
        panelAnimators[panelIndex].SetBool("pullDown", true);
    }

    public void AnimatePanelExit(int panelIndex)
    {
        panelAnimators[panelIndex].SetBool("pullDown", false);
    }

    /// <summary>
    /// Acts only when sure is true: it clears player damage, marks the run over, restores time
    /// scale 1 so gameOver's delays run at normal speed, and closes PurchaseManager's panel 1
    /// before starting gameOver.
    /// </summary>
    public void GoHome(bool sure)
    {
        if (sure)
        {
            PlayerScript.instance.damage = 0;
            GameManager.isGameOver = true;
            Time.timeScale = 1f;
            PurchaseManager.instance.DeactivatePanel(1);
            StartCoroutine("gameOver");
        }
    }

    /// <summary>
    /// Doubles the run's money and banks the added half into both totals, since gameOver already
    /// banked the first half. Example: a 300-gold run becomes 600, and each saved total gains
    /// another 300. The button is then disabled and dimmed to alpha 0.8.
    /// </summary>
    public void On2xVideoButtonClick()
    {
        int tempTotalMoney = GameManager.totalMoney;
        GameManager.totalMoney *= 2;
        GameManager.setTotalMoney(GameManager.getTotalMoney() + tempTotalMoney);
        GameManager.setGrantTotalMoney(GameManager.getGrantTotalMoney() + tempTotalMoney);
        showVideoAds.interactable = false;
        Color tmpColor = videoImage.color;
        tmpColor.a = 0.8f;
        videoImage.color = tmpColor;
    }

    /// <summary>
    /// The vibration button: it switches the stored setting (1 on, 0 off) and updates its icon and
    /// label.
    /// </summary>
    public void VibrateHandHeld()
    {
        // Unlike MusicOnOff and SoundOnOff, the icon and label shown here follow the reading as
        // taken, not its opposite.
        if (GameManager.isVibroOnOff())
        {
            GameManager.setVibroOnOff(1);
            vibrationImages[1].SetActive(false);
            vibrationImages[0].SetActive(true);
            vibrationText[0].text = "VIBRATION ON";
        }
        else if (!GameManager.isVibroOnOff())
        {
            GameManager.setVibroOnOff(0);
            vibrationImages[0].SetActive(false);
            vibrationImages[1].SetActive(true);
            vibrationText[0].text = "VIBRATION OFF";
        }
    }
}
