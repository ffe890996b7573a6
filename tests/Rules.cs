/*
 * Checks the conditions and failure paths beneath the features in Jobs: which lock each button
 * kind needs, the percentage for each result, CSV grouping and the load-once flag, unknown save
 * names, empty event names, guide skip counts, a missing ads object, the one-time video release,
 * and when stroking and gyro control do nothing. Setup is the same as in Jobs: GameTest's fresh
 * launch, Top, Host.Build and the Log text.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class Rules : GameTest
{
    /// <summary>
    /// One object carries both a game button and an app button. With both locks closed neither
    /// acts: no social call and no scene change. DoNotUseflags lets the game button run despite the
    /// game lock, and an empty functionName then sends nothing and logs no error. Opening only the
    /// app lock lets the app button record result 4 and close that lock again, while the flag-free
    /// game button reaches callReview.
    /// </summary>
    [Fact]
    public void ButtonGates_GameButtonsNeedDoNotUseflagsOrGameLock_AppButtonsNeedAndCloseAppLock()
    {
        GameObject app = Top();
        GameObject button = Host.Build("""{"GameButtonManager":{"functionName":"callReview"},"AppButtonManager":{"functionName":"AppLoadResult","intArgument":4}}""");
        BtnActController.ButtonPushFlag(false);
        button.SendMessage("OnClick");
        Assert.DoesNotContain("Social", Log);
        Assert.Equal("SceneTop", Application.loadedLevelName);
        button.GetComponent<GameButtonManager>().DoNotUseflags = true;
        button.GetComponent<GameButtonManager>().functionName = "";
        button.SendMessage("OnClick");
        Assert.DoesNotContain("Error", Log);
        button.GetComponent<GameButtonManager>().functionName = "callReview";
        BtnActController.AppButtonFlg = true;
        button.SendMessage("OnClick");
        Assert.Contains("Social: store review page", Log);
        Assert.Equal(4, GameDataManager.Instance._ResultsNo);
        Assert.False(BtnActController.AppButtonFlg);
    }

    /// <summary>
    /// Results 1, 3, 4, 5 and 6; result 2 gives 75 in Jobs.
    /// </summary>
    [Theory]
    [InlineData(1, 100f)]
    [InlineData(3, 55f)]
    [InlineData(4, 35f)]
    [InlineData(5, 20f)]
    [InlineData(6, 0f)]
    public void ResultPercentages_FollowTheResultNumber(int result, float percentage)
    {
        Top().SendMessage("AppLoadResult", result);
        Assert.Equal(percentage, GameDataManager.Instance._Percentage);
    }

    /// <summary>
    /// With CSVLoadFlg already set, adding the reader only logs that the text is loaded. Calling
    /// CSVLoad directly still parses: twelve rows make two full groups of five, the last two rows
    /// are dropped, and the row holding 10 is the fifth of the second group.
    /// </summary>
    [Fact]
    public void Csv_GroupsOfFiveDropTrailingRows_AndLoadsOncePerRun()
    {
        GameManager.CSVLoadFlg = true;
        CSVReader reader = new GameObject().AddComponent<CSVReader>();
        Assert.Contains("Text Already loaded", Log);
        // Join puts ",q\n" only between numbers, giving rows "1,q" to "11,q" and a last row "12"
        // with no second column.
        Host.Set(reader, "CSV_Question", new TextAsset { text = string.Join(",q\n", System.Linq.Enumerable.Range(1, 12)) });
        Host.Set(reader, "CSV_Results", new TextAsset { text = "A,a" });
        reader.gameObject.SendMessage("CSVLoad");
        Assert.Equal(2, GameManager.LoadText.GetLength(0));
        Assert.Equal("10", GameManager.LoadText[1, 4, 0]);
    }

    /// <summary>
    /// An unknown name logs Don't_SAVE-DATA and writes nothing. Reading it gives an empty string,
    /// or a space for a single character, and Gallery keeps its seed.
    /// </summary>
    [Fact]
    public void UnknownSaveName_ChangesNothingAndReadsEmpty()
    {
        Top();
        GameDataManager.Instance._SAVEGameDate("Nothing", 0);
        Assert.Contains("Don't_SAVE-DATA", Log);
        Assert.Equal("", GameDataManager.Instance._ReturnGameData("Nothing"));
        Assert.Equal(' ', GameDataManager.Instance._ReturnGameOnlyData("Nothing", 0));
        Assert.Equal("000000", PlayerPrefs.GetString("Gallery"));
    }

    /// <summary>
    /// A bare EndAnimeTarget has no event name, yet EndEvent still destroys it, so destruction is
    /// on by default, and no error is logged.
    /// </summary>
    [Fact]
    public void EmptyEventName_SendsNothingButStillDestroys()
    {
        Top();
        GameObject effect = Host.Build("""{"EndAnimeTarget":{}}""");
        effect.GetComponent<EndAnimeTarget>().EndEvent();
        Assert.True(effect == null);
        Assert.DoesNotContain("Error", Log);
    }

    /// <summary>
    /// With SkipCount 2, two closes leave the guide in place even after a second's wait. When
    /// GamePlayFlg is set, the third close destroys it and sets GameMainFlg, while the game lock
    /// stays closed.
    /// </summary>
    [Fact]
    public void Guide_StaysUntilPressedSkipCountTimes_DuringPlayHandsBackToGameMain()
    {
        GameObject app = Top();
        app.SendMessage("InstanceGuidance", 3);
        GameObject guide = Child("EffectPanel", "_SettingObject/Guidance_Staff(Clone)");
        guide.GetComponent<Guidane>().SkipCount = 2;
        guide.SendMessage("CloseGuidane");
        guide.SendMessage("CloseGuidane");
        Host.Run(1f);
        Assert.False(guide == null);
        GameManager.GamePlayFlg = true;
        BtnActController.GameButtonFlg = false;
        guide.SendMessage("CloseGuidane");
        Host.Run(1f);
        Assert.True(guide == null);
        Assert.True(GameMain.GameMainFlg);
        Assert.False(BtnActController.GameButtonFlg);
    }

    /// <summary>
    /// Built without Top, the AppManager has no ads object. callWallApp's NullReferenceException is
    /// only logged, and both locks still reopen.
    /// </summary>
    [Fact]
    public void MissingAdsObject_NullReferenceIsOnlyLogged_LocksStillOpen()
    {
        GameObject app = Host.Build("""{"tag":"AppManager","AppMainManager":{},"BtnActController":{}}""");
        BtnActController.ButtonPushFlag(false);
        app.SendMessage("callWallApp");
        Assert.Contains("ERROR NullReferenceException", Log);
        Assert.True(BtnActController.AppButtonFlg && BtnActController.GameButtonFlg);
    }

    /// <summary>
    /// In SceneTop the locked-video call only raises Lock_AdsVideoFlg. In SceneResults with a
    /// GameResultManager, Lock_AdsVideo releases result 1 at index 0; the flag then drops, so a
    /// second call with result 2 changes nothing.
    /// </summary>
    [Fact]
    public void VideoRelease_OnlyInResultsScene_AndOncePerLockedVideo()
    {
        GameObject app = Top();
        GameDataManager.Instance._ResultsNo = 1;
        app.SendMessage("callVideoApp_LockFlg");
        Assert.True(AppMainManager.Instance.Lock_AdsVideoFlg);
        Application.LoadLevel("SceneResults");
        Host.Build("""{"GameResultManager":{}}""");
        app.SendMessage("Lock_AdsVideo");
        GameDataManager.Instance._ResultsNo = 2;
        app.SendMessage("Lock_AdsVideo");
        Assert.Equal("100000", PlayerPrefs.GetString("Gallery"));
    }

    /// <summary>
    /// A press does nothing while the game lock is closed, or when St_Face is empty.
    /// </summary>
    [Fact]
    public void Stroking_IgnoredWhileGameButtonsLockedOrWithoutFace()
    {
        Top();
        GameObject sparkle = Host.Build("""{"ParticleInstans":{"ps":"Sparkle"},"children":{"Sparkle":{"ParticleSystem":{}}}}""");
        GameObject chara = Host.Build("""{"BoxCollider":{},"NadeNadeManager":{"AmFc":"Face","St_Face":"Face_Smile"},"children":{"Face":{"UISprite":{},"Animation_FaceChange":{}}}}""");
        Host.Frame();
        BtnActController.GameButtonFlg = false;
        chara.SendMessage("OnPress", true);
        Assert.False(sparkle.GetComponentInChildren<ParticleSystem>().enableEmission);
        BtnActController.GameButtonFlg = true;
        Host.Set(chara.GetComponent<NadeNadeManager>(), "St_Face", "");
        chara.SendMessage("OnPress", true);
        Assert.False(sparkle.GetComponentInChildren<ParticleSystem>().enableEmission);
    }

    /// <summary>
    /// Without gyroscope support GyroControl disables itself before moving anything, and a
    /// Debug_GyroManager without Debug_ViewFlg draws no gravity line.
    /// </summary>
    [Fact]
    public void NoGyroscope_GyroControlSwitchesItselfOff_DebugOverlayOffDrawsNothing()
    {
        SystemInfo.supportsGyroscope = false;
        Input.gyro.gravity = new Vector3(-0.3f, 0f, 0f);
        GameObject moved = Host.Build("""{"GyroControl":{},"Debug_GyroManager":{}}""");
        Host.Frame();
        Assert.False(moved.GetComponent<GyroControl>().enabled);
        Assert.Equal(0f, moved.transform.localPosition.x);
        Assert.DoesNotContain("gravity:", Log);
    }
}
