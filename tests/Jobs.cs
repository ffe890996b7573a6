/*
 * Drives the game's managers end to end, one test per feature, each starting from the fresh launch
 * that GameTest sets up. Most tests call Top to load SceneTop and take the AppManager object, then
 * reach the game through SendMessage on it or on objects that Host.Build makes from JSON naming
 * components, field values and children. Frames and waits are advanced with Host.Frame and
 * Host.Run, so timed effects are checked at chosen moments. Results are read from the static lock
 * flags on BtnActController, from PlayerPrefs, from the loaded scene name and from lines written
 * to Log. GameManagerHook at the end lets one test see that a scene's start hook ran.
 */
using UnityEngine;
using Xunit;

/// <summary>One test a job, through the game's own code as the scenes join it.</summary>
public class Jobs : GameTest
{
    /// <summary>
    /// The AppManager that SceneTop builds opens both button locks and outlives a scene load. A
    /// second object tagged AppManager, built before the load, is gone after it, and Instance still
    /// points at the first one's component.
    /// </summary>
    [Fact]
    public void AppStart_FirstAppManagerPersistsAndOpensLocks_LaterCopyDestroysItself()
    {
        GameObject app = Top();
        Assert.True(BtnActController.AppButtonFlg && BtnActController.GameButtonFlg);
        GameObject copy = Host.Build("""{"tag":"AppManager","AppMainManager":{}}""");
        Application.LoadLevel("ScenePlay");
        // A destroyed object compares equal to null, as with Unity's Object, so == null checks
        // destruction here and in later tests.
        Assert.True(copy == null);
        Assert.False(app == null);
        Assert.Same(app.GetComponent<AppMainManager>(), AppMainManager.Instance);
        // With two arguments the app lock and the game lock are set separately: false closes app
        // buttons, true keeps game buttons open.
        BtnActController.ButtonPushFlag(false, true);
        Assert.False(BtnActController.AppButtonFlg);
        Assert.True(BtnActController.GameButtonFlg);
    }

    /// <summary>
    /// Guidance 1 shows an interstitial and reopens both locks closed just before. Guidance 2 and 3
    /// add the gallery and staff guides as the first and second children of _SettingObject, the
    /// staff guide placed at y -55.
    /// </summary>
    [Fact]
    public void Guides_InterstitialUnlocks_GalleryAndStaffGuidesOpenUnderSettingObject()
    {
        GameObject app = Top();
        BtnActController.ButtonPushFlag(false);
        app.SendMessage("InstanceGuidance", 1);
        Assert.Contains("Ads: interstitial", Log);
        Assert.True(BtnActController.AppButtonFlg && BtnActController.GameButtonFlg);
        app.SendMessage("InstanceGuidance", 2);
        app.SendMessage("InstanceGuidance", 3);
        Transform setting = Child("EffectPanel", "_SettingObject").transform;
        Assert.Equal("Guidance_Gyallery(Clone)", setting.GetChild(0).name);
        Assert.Equal("Guidance_Staff(Clone)", setting.GetChild(1).name);
        Assert.Equal(-55f, setting.GetChild(1).localPosition.y);
        // The ads are reported hidden only after a frame has run.
        Host.Frame();
        Assert.Contains("Ads: hidden", Log);
    }

    /// <summary>
    /// The close button shuts the app lock at once. The guide still exists 0.7 s later but is gone
    /// by 0.8 s, and by then ads are shown and both locks are open again.
    /// </summary>
    [Fact]
    public void ClosingGuide_DestroysItAfterWait_ShowsAdsAndUnlocks()
    {
        GameObject app = Top();
        app.SendMessage("InstanceGuidance", 2);
        GameObject guide = Child("EffectPanel", "_SettingObject/Guidance_Gyallery(Clone)");
        guide.transform.FindChild("BtnClose").gameObject.SendMessage("OnClick");
        Assert.False(BtnActController.AppButtonFlg);
        Host.Run(0.7f);
        Assert.False(guide == null);
        Host.Run(0.1f);
        Assert.True(guide == null);
        Assert.Contains("Ads: shown", Log);
        Assert.True(BtnActController.AppButtonFlg && BtnActController.GameButtonFlg);
    }

    /// <summary>
    /// AppLoadResult 3 makes 3 the current result. With a GameResultManager present, the locked
    /// video writes '1' at index 2 of the six-character Gallery string, so result n lands at index
    /// n - 1 (result 1 gives "100000" in Rules). callVideoApp with result 5 leaves the string as it
    /// was.
    /// </summary>
    [Fact]
    public void VideoUnlock_LockedVideoOpensCurrentResultInGallery_PlainVideoDoesNot()
    {
        GameObject app = Top();
        app.SendMessage("AppLoadResult", 3);
        Host.Build("""{"GameResultManager":{}}""");
        app.SendMessage("callVideoApp_LockFlg");
        Assert.Equal("001000", PlayerPrefs.GetString("Gallery"));
        Assert.False(AppMainManager.Instance.Lock_AdsVideoFlg);
        GameDataManager.Instance._ResultsNo = 5;
        app.SendMessage("callVideoApp");
        Assert.Equal("001000", PlayerPrefs.GetString("Gallery"));
    }

    /// <summary>
    /// Each load call switches loadedLevelName. Loading a result also records its number and its
    /// percentage, 75 for result 2, and sets _SceneMoveFlg.
    /// </summary>
    [Fact]
    public void Navigation_LoadsScenes_ResultStoresNumberAndPercentage()
    {
        GameObject app = Top();
        app.SendMessage("AppLoadStart");
        Assert.Equal("ScenePlay", Application.loadedLevelName);
        app.SendMessage("AppLoadIllustratedBook");
        Assert.Equal("SceneIllustratedBook", Application.loadedLevelName);
        app.SendMessage("AppLoadTitle");
        Assert.Equal("SceneTop", Application.loadedLevelName);
        app.SendMessage("AppLoadResult", 2);
        Assert.Equal("SceneResults", Application.loadedLevelName);
        Assert.Equal(2, GameDataManager.Instance._ResultsNo);
        Assert.Equal(75f, GameDataManager.Instance._Percentage);
        Assert.True(GameDataManager.Instance._SceneMoveFlg);
    }

    /// <summary>
    /// callLine and callTwitter each open the share sheet, so it is logged twice; Split yields one
    /// more piece than there are matches, hence the - 1. callReview opens the store review page,
    /// and the locks closed beforehand are open afterwards.
    /// </summary>
    [Fact]
    public void ShareAndReview_CallSocialManagerAndUnlock()
    {
        GameObject app = Top();
        BtnActController.ButtonPushFlag(false);
        app.SendMessage("callLine");
        app.SendMessage("callTwitter");
        app.SendMessage("callReview");
        Assert.Equal(2, Log.Split("Social: share sheet").Length - 1);
        Assert.Contains("Social: store review page", Log);
        Assert.True(BtnActController.AppButtonFlg && BtnActController.GameButtonFlg);
    }

    /// <summary>
    /// Both wall calls show the app wall, counted the same way as the shares; callWebView opens the
    /// developer page.
    /// </summary>
    [Fact]
    public void AdWallAndWebPage_ShowWallTwiceAndOpenDeveloperPage()
    {
        GameObject app = Top();
        BtnActController.ButtonPushFlag(false);
        app.SendMessage("callWallApp");
        app.SendMessage("callWall_And_VideoApp");
        app.SendMessage("callWebView");
        Assert.Equal(2, Log.Split("Ads: app wall").Length - 1);
        Assert.Contains("DevConnector: developer's web page", Log);
        Assert.True(BtnActController.AppButtonFlg && BtnActController.GameButtonFlg);
    }

    /// <summary>
    /// The example CSV yields 3 groups of 5 rows with 2 columns each. [1, 0, 1] is the second
    /// column of the first row in the second group, and [2, 4, 0] the first column of the fifth row
    /// in the third group.
    /// </summary>
    [Fact]
    public void Texts_CsvParsedIntoGroupsOfFiveAndResults()
    {
        Top();
        Assert.Equal(new[] { 3, 5, 2 }, new[] { GameManager.LoadText.GetLength(0), GameManager.LoadText.GetLength(1), GameManager.LoadText.GetLength(2) });
        Assert.Equal("好きな食べ物は？", GameManager.LoadText[1, 0, 1]);
        Assert.Equal("4", GameManager.LoadText[2, 4, 0]);
        Assert.Equal("F", GameManager.LoadResultsText[5, 0]);
        Assert.True(GameManager.CSVLoadFlg);
    }

    /// <summary>
    /// No AppManager is needed here. Two-place rounding shows -0.125 as -0.13 and 0.456 as 0.46,
    /// and drawing in OnGUI must log no exception; vec3_Gyro is computed by the game from these
    /// inputs and the test pins it at (0.13, -0.20, 0.00).
    /// </summary>
    [Fact]
    public void GyroDebugOverlay_DrawsValuesRoundedToTwoPlacesInOnGUI()
    {
        Input.gyro.gravity = new Vector3(-0.125f, -0.5f, 0f);
        Input.gyro.rotationRateUnbiased = new Vector3(0.456f, 0f, 1f);
        Host.Build("""{"Debug_GyroManager":{"Debug_ViewFlg":true}}""");
        Host.Frame();
        Assert.Contains("gravity:( X:-0.13 Y: -0.50 Z: 0.00 )", Log);
        Assert.Contains("rotationRateUnbiased:( X:0.46 Y: 0.00 Z: 1.00 )", Log);
        Assert.Contains("vec3_Gyro:( X:0.13 Y: -0.20 Z: 0.00 )", Log);
        Assert.DoesNotContain("Exception", Log);
    }

    /// <summary>
    /// Built without a target, the component picks the MainPanel object; the test then points it at
    /// the AppManager so the event names reach its handlers. After one EndEvent the log holds both
    /// the share from callLine and the review from callReview. The object survives while
    /// blDestroyFlg is false, and the next EndEvent with the flag set destroys it.
    /// </summary>
    [Fact]
    public void AnimationEnd_SendsToTarget_DestroysWhenFlagged()
    {
        GameObject app = Top();
        GameObject effect = Host.Build("""{"EndAnimeTarget":{"stEndEvent":"callReview","blDestroyFlg":false}}""");
        EndAnimeTarget end = effect.GetComponent<EndAnimeTarget>();
        Assert.Same(GameObject.FindWithTag("MainPanel"), end.TargetObj);
        end.TargetObj = app;
        end.EndEvent_SetString("callLine");
        end.EndEvent();
        Assert.Contains("Social: share sheet", Log);
        Assert.Contains("Social: store review page", Log);
        Assert.False(effect == null);
        end.blDestroyFlg = true;
        end.EndEvent();
        Assert.True(effect == null);
    }

    /// <summary>
    /// Gallery "1010" gives four rows, the second a closed row because its character is '0'. The
    /// third row sits at y -190 and shows GalleryButton3, and clicking it loads SceneResults with
    /// result 3. Entering the gallery leaves _SceneMoveFlg false, adds the Effect_Brack fade under
    /// EffectPanel and reopens the app lock closed just before.
    /// </summary>
    [Fact]
    public void Gallery_BuildsOpenAndClosedRows_OpenRowOpensItsResult()
    {
        PlayerPrefs.SetString("Gallery", "1010");
        GameObject app = Top();
        BtnActController.AppButtonFlg = false;
        app.SendMessage("AppLoadIllustratedBook");
        Host.Frame();
        Transform grid = Child("MainPanel", "Grid").transform;
        Assert.Equal(4, grid.childCount);
        Assert.Equal("GalleryCLOSE(Clone)", grid.GetChild(1).name);
        Transform third = grid.GetChild(2);
        Assert.Equal(-190f, third.localPosition.y);
        Assert.Equal("GalleryButton3", third.FindChild("img").GetComponent<UISprite>().spriteName);
        Assert.False(GameDataManager.Instance._SceneMoveFlg);
        Assert.NotNull(Child("EffectPanel", "Effect_Brack(Clone)"));
        Assert.True(BtnActController.AppButtonFlg);
        third.gameObject.SendMessage("OnClick");
        Assert.Equal("SceneResults", Application.loadedLevelName);
        Assert.Equal(3, GameDataManager.Instance._ResultsNo);
    }

    /// <summary>
    /// Seven characters give seven rows 106 apart, so row 1 is at y -106. Open rows get a
    /// ResultList sprite and an AppButtonManager whose intArgument counts rows from 1, so row index
    /// 6 carries 7; closed row 0 gets no button.
    /// </summary>
    [Fact]
    public void MiniGallery_Rows106Apart_OpenRowsShowTheirCharacter()
    {
        PlayerPrefs.SetString("Gallery", "0100001");
        Top();
        GameObject mini = Host.Build("""{"GalleryCintroller_Mini":{"ParentObj_1":"List"},"children":{"List":{}}}""");
        Host.Frame();
        Transform list = mini.transform.FindChild("List");
        Assert.Equal(7, list.childCount);
        Assert.Equal(-106f, list.GetChild(1).localPosition.y);
        Assert.Equal("ResultList_B", list.GetChild(1).GetComponent<UISprite>().spriteName);
        Assert.Equal("ResultList_F", list.GetChild(6).GetComponent<UISprite>().spriteName);
        Assert.Equal(7, list.GetChild(6).GetComponent<AppButtonManager>().intArgument);
        Assert.Null(list.GetChild(0).GetComponent<AppButtonManager>());
    }

    /// <summary>
    /// TargetType MainPanel sends functionName to the Receiver added there. Without ArgumentUseFlg
    /// the parameterless Take runs and stores "none". With it the int 3 is sent until strArgument
    /// is set, after which the string is sent instead; arrFlg then sends both as a string array,
    /// the int first, as text.
    /// </summary>
    [Fact]
    public void GameButtons_SendNoArgumentStringIntAndPair()
    {
        Top();
        Receiver receiver = GameObject.FindWithTag("MainPanel").AddComponent<Receiver>();
        GameObject button = Host.Build("""{"GameButtonManager":{"TargetType":"MainPanel","functionName":"Take"}}""");
        GameButtonManager b = button.GetComponent<GameButtonManager>();
        button.SendMessage("OnClick");
        Assert.Equal("none", receiver.Got);
        b.ArgumentUseFlg = true;
        b.intArgument = 3;
        button.SendMessage("OnClick");
        Assert.Equal(3, receiver.Got);
        b.strArgument = "abc";
        button.SendMessage("OnClick");
        Assert.Equal("abc", receiver.Got);
        b.arrFlg = true;
        button.SendMessage("OnClick");
        Assert.Equal(new[] { "3", "abc" }, (string[])receiver.Got);
    }

    /// <summary>
    /// The first launch seeds Gallery with six zeros, and saving index 2 writes '1' there. Restart
    /// resets the statics but not PlayerPrefs, so after relaunch the string reads back as "001000".
    /// </summary>
    [Fact]
    public void SaveData_SeedsSavesReads_AndSurvivesRestart()
    {
        Top();
        Assert.Equal("000000", PlayerPrefs.GetString("Gallery"));
        GameDataManager.Instance._SAVEGameDate("Gallery", 2);
        Assert.Equal('1', GameDataManager.Instance._ReturnGameOnlyData("Gallery", 2));
        Restart();
        Top();
        Assert.Equal("001000", GameDataManager.Instance._ReturnGameData("Gallery"));
    }

    /// <summary>
    /// setAllPlayerPrefs fills Gallery with ones and reloads SceneTop even from ScenePlay.
    /// deleteAllPlayerPrefs wipes every key, including one the game never wrote, reseeds the six
    /// zeros and reopens the app lock.
    /// </summary>
    [Fact]
    public void ResetAndFill_DeleteSeedsInitialStrings_FillSetsMaximaAndReloadsTop()
    {
        GameObject app = Top();
        app.SendMessage("AppLoadStart");
        app.SendMessage("setAllPlayerPrefs");
        Assert.Equal("111111", PlayerPrefs.GetString("Gallery"));
        Assert.Equal("SceneTop", Application.loadedLevelName);
        PlayerPrefs.SetString("Other", "x");
        BtnActController.AppButtonFlg = false;
        app.SendMessage("deleteAllPlayerPrefs");
        Assert.Equal("000000", GameDataManager.Instance._ReturnGameData("Gallery"));
        Assert.False(PlayerPrefs.HasKey("Other"));
        Assert.True(BtnActController.AppButtonFlg);
    }

    /// <summary>
    /// The first frame in SceneTop turns banner and icon ads on and wall and icon size off, and
    /// SE_GameStart can then be played by name. In ScenePlay the icon goes off; in SceneResults it
    /// stays off, iconSize comes on, and the scene's GameManager subclass has Game_IStart called
    /// during that frame.
    /// </summary>
    [Fact]
    public void SceneStart_RegistersSoundsSetsAdsPerSceneThenCallsHook()
    {
        Top();
        Host.Frame();
        Assert.Contains("Ads: view banner=True icon=True wall=False iconSize=False", Log);
        GC.C_AudioManager._Play("SE_GameStart");
        Assert.Contains("play SE SE_GameStart", Log);
        Application.LoadLevel("ScenePlay");
        Host.Build("""{"GameManager":{}}""");
        Host.Frame();
        Assert.Contains("icon=False wall=False iconSize=False", Log);
        Application.LoadLevel("SceneResults");
        GameManagerHook hook = Host.Build("""{"GameManagerHook":{}}""").GetComponent<GameManagerHook>();
        Host.Frame();
        Assert.Contains("icon=False wall=False iconSize=True", Log);
        Assert.True(hook.Called);
    }

    /// <summary>
    /// Brack_IN and Brack_OUT add their overlays as the second and third children of EffectPanel.
    /// At 0.4 s, half of 0.8 s, the IN overlay's alpha is near 0.5; one frame later it is below the
    /// OUT overlay's, and after the full 0.8 s both overlays are destroyed.
    /// </summary>
    [Fact]
    public void Fades_BlackOverlayFadesInOrOutOverPoint8Seconds_ThenGoes()
    {
        Top();
        GameManager.Brack_IN();
        GameManager.Brack_OUT();
        Transform panel = GameObject.FindWithTag("EffectPanel").transform;
        GameObject fadeIn = panel.GetChild(1).gameObject, fadeOut = panel.GetChild(2).gameObject;
        Host.Run(0.4f);
        Assert.InRange(fadeIn.GetComponent<UISprite>().alpha, 0.45f, 0.55f);
        Host.Frame();
        Assert.True(fadeIn.GetComponent<UISprite>().alpha < fadeOut.GetComponent<UISprite>().alpha);
        Host.Run(0.4f);
        Assert.True(fadeIn == null && fadeOut == null);
    }

    /// <summary>
    /// Gravity (-0.15, -0.95, 0) moves the first object from (10, 20) to (25, 35), 15 along each
    /// axis, and turns the second, on settings index 1, 5 degrees about x and y. Gravity (-1, 0, 0)
    /// gives (40, -10), 30 from the start on each axis, which the test counts as the clamp. With
    /// GyroUpdateFlg off, position and rotation go back to where they began.
    /// </summary>
    [Fact]
    public void Tilt_MovesAndRotatesBySettings_ClampsAndPutsBack()
    {
        Input.gyro.gravity = new Vector3(-0.15f, -0.95f, 0f);
        GameObject moved = Host.Build("""{"Transform":{"localPosition":{"x":10,"y":20}},"GyroControl":{}}""");
        GameObject turned = Host.Build("""{"GyroControl":{"GyroSettingClassIndex":1}}""");
        Host.Frame();
        Assert.Equal(25f, moved.transform.localPosition.x, 3);
        Assert.Equal(35f, moved.transform.localPosition.y, 3);
        Assert.Equal(5f, turned.transform.localRotation.eulerAngles.x, 3);
        Assert.Equal(5f, turned.transform.localRotation.eulerAngles.y, 3);
        Input.gyro.gravity = new Vector3(-1f, 0f, 0f);
        Host.Frame();
        Assert.Equal(40f, moved.transform.localPosition.x, 3);
        Assert.Equal(-10f, moved.transform.localPosition.y, 3);
        GyroManager.Instance.GyroUpdateFlg = false;
        Host.Frame();
        Assert.Equal(10f, moved.transform.localPosition.x);
        Assert.Equal(0f, turned.transform.localRotation.eulerAngles.x, 3);
    }

    /// <summary>
    /// Each RenderType gives one render queue, set on the panel's own material and on its direct
    /// child's.
    /// </summary>
    [Theory]
    [InlineData("Flomt", 90000)]
    [InlineData("Back", -90000)]
    [InlineData("Normal", 3000)]
    public void RenderOrder_SetsQueueOnItselfAndDirectChildren(string type, int queue)
    {
        GameObject panel = Host.Build("{\"Renderer\":{},\"NGUI_Render\":{\"RenderType\":\"" + type + "\"},\"children\":{\"a\":{\"Renderer\":{}}}}");
        Assert.Equal(queue, panel.renderer.material.renderQueue);
        Assert.Equal(queue, panel.transform.GetChild(0).gameObject.renderer.material.renderQueue);
    }

    /// <summary>
    /// While pressed, the sparkle system that ParticleInstans names emits, the face sprite switches
    /// to St_Face and SE_NadeNade plays; release undoes all three. EndNade during a press disables
    /// the collider, stops emission and restores the normal face.
    /// </summary>
    [Fact]
    public void Stroking_SparklesFaceAndSoundWhilePressed_EndNadeUndoesAndStops()
    {
        Top();
        GameObject sparkle = Host.Build("""{"ParticleInstans":{"ps":"Sparkle"},"children":{"Sparkle":{"ParticleSystem":{}}}}""");
        GameObject chara = Host.Build("""{"BoxCollider":{},"NadeNadeManager":{"AmFc":"Face","St_Face":"Face_Smile"},"children":{"Face":{"UISprite":{"spriteName":"Face_Normal"},"Animation_FaceChange":{}}}}""");
        ParticleSystem ps = sparkle.GetComponentInChildren<ParticleSystem>();
        UISprite face = chara.GetComponentInChildren<UISprite>();
        Host.Frame();
        Assert.False(ps.enableEmission);
        chara.SendMessage("OnPress", true);
        Assert.True(ps.enableEmission);
        Assert.Equal("Face_Smile", face.spriteName);
        Assert.Contains("play SE SE_NadeNade", Log);
        chara.SendMessage("OnPress", false);
        Assert.False(ps.enableEmission);
        Assert.Equal("Face_Normal", face.spriteName);
        Assert.Contains("stop SE_NadeNade", Log);
        chara.SendMessage("OnPress", true);
        chara.GetComponent<NadeNadeManager>().EndNade();
        Assert.False(chara.GetComponent<BoxCollider>().enabled || ps.enableEmission);
        Assert.Equal("Face_Normal", face.spriteName);
    }

    /// <summary>
    /// The second entry's label gets ▼ before its text. Banner argument 2 opens the Play Store page
    /// for the second entry's package, so entries are counted from 1, and the locks come back open.
    /// </summary>
    [Fact]
    public void RecommendedApps_LabelsEntries_BannerOpensStorePage_WebButtonOpensDeveloperPage()
    {
        Top();
        GameObject apps = Host.Build("""{"OsusumeAppManager":{"C_AppData":[{"uil_Info":"Info1","InfoText":"パズル"},{"uil_Info":"Info2","InfoText":"クイズ","Android_PackageName":"com.example.quiz"}]},"children":{"Info1":{"UILabel":{}},"Info2":{"UILabel":{}}}}""");
        Assert.Equal("▼クイズ", apps.transform.FindChild("Info2").GetComponent<UILabel>().text);
        BtnActController.ButtonPushFlag(false);
        apps.SendMessage("Call_OsusumeAppBanner", 2);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.quiz", Log);
        Assert.True(BtnActController.AppButtonFlg && BtnActController.GameButtonFlg);
        apps.SendMessage("call_OsusumeWebView");
        Assert.Contains("DevConnector: developer's web page", Log);
    }

    /// <summary>
    /// set_Layer reaches systems at any depth, the grandchild c included, and the count shows there
    /// are exactly two of them.
    /// </summary>
    [Fact]
    public void ParticleLayer_SetsSortingOrderOfEveryChildParticleSystem()
    {
        GameObject layer = Host.Build("""{"ParticleLayer":{},"children":{"a":{"ParticleSystem":{}},"b":{"children":{"c":{"ParticleSystem":{}}}}}}""");
        layer.GetComponent<ParticleLayer>().set_Layer(5);
        Assert.All(layer.GetComponentsInChildren<ParticleSystem>(), p => Assert.Equal(5, p.renderer.sortingOrder));
        Assert.Equal(2, layer.GetComponentsInChildren<ParticleSystem>().Length);
    }

    /// <summary>
    /// MaxWide 10 and MaxHigh 5 bound each object's drift around its start. Object a starts at x
    /// 50, so it stays in 40..60 on x and -5..5 on y, and b stays in -10..10 on x. The x of a
    /// changes in more than 190 of 200 frames, so a new move starts almost as soon as the last
    /// ends.
    /// </summary>
    [Fact]
    public void Drift_EachObjectKeepsMovingWithinItsRange()
    {
        GameObject drift = Host.Build("""{"RandomiTween":{"MinSpeed":50,"MaxSpeed":100,"MaxWide":10,"MaxHigh":5,"InstObjs":["a","b"]},"children":{"a":{"Transform":{"localPosition":{"x":50}}},"b":{}}}""");
        Transform a = drift.transform.FindChild("a"), b = drift.transform.FindChild("b");
        Vector3 last = a.localPosition;
        int moves = 0;
        for (int i = 0; i < 200; i++)
        {
            Host.Frame();
            Assert.InRange(a.localPosition.x, 40f, 60f);
            Assert.InRange(a.localPosition.y, -5f, 5f);
            Assert.InRange(b.localPosition.x, -10f, 10f);
            if (a.localPosition.x != last.x) moves++;
            last = a.localPosition;
        }
        Assert.True(moves > 190);

        // Destroying the drifter must also stop the tween it started on its sibling a, which then
        // holds its position through the next second.
        GameObject scene = Host.Build("""{"children":{"drifter":{"RandomiTween":{"MinSpeed":50,"MaxSpeed":50,"MaxWide":10,"InstObjs":["a"]}},"a":{}}}""");
        Host.Frame();
        Object.Destroy(scene.transform.FindChild("drifter").gameObject);
        Vector3 stopped = scene.transform.FindChild("a").localPosition;
        Host.Run(1f);
        Assert.Equal(stopped, scene.transform.FindChild("a").localPosition);
    }

    /// <summary>
    /// On a 1280 by 720 screen the capture scale comes out as 2, and the label shows the path after
    /// the text "path".
    /// </summary>
    [Fact]
    public void Screenshot_ShowsPathAndCapturesAtScaleForLongerSide()
    {
        Screen.width = 1280;
        Screen.height = 720;
        GameObject shot = Host.Build("""{"ScreenShot_Manager":{"uil":"Label"},"children":{"Label":{"UILabel":{}}}}""");
        Host.Frame();
        shot.SendMessage("Shoot_ScreenShot");
        Assert.Equal("path../../../../DCIM/Test_image.png", shot.GetComponentInChildren<UILabel>().text);
        Assert.Contains("CaptureScreenshot: ../../../../DCIM/Test_image.png x2", Log);
    }

    /// <summary>
    /// Pixels are indexed row by row, y * 5 + x, so 12 is the red pixel at (2, 2), 13 its neighbour
    /// at (3, 2) and 7 the one at (2, 1). Equal alphas at 13 and 7 show the blur is symmetric. The
    /// colour channels multiply to 1 only if each is 1, so every output pixel is white.
    /// </summary>
    [Fact]
    public void Blur_SpriteGetsWhiteTextureWithGaussianBlurredAlpha()
    {
        Texture2D source = new Texture2D(5, 5);
        source.SetPixel(2, 2, new Color(1f, 0f, 0f, 1f));
        Host.Build("""{"TextureFilter":{}}""");
        UISprite sprite = Host.Build("""{"UISprite":{},"TextureFilter_Test":{}}""").GetComponent<UISprite>();
        sprite.material.mainTexture = source;
        Host.Frame();
        Color[] blurred = ((Texture2D)sprite.material.mainTexture).GetPixels();
        Assert.Equal(0.15915f, blurred[12].a, 4);
        Assert.Equal(0.09653f, blurred[13].a, 4);
        Assert.Equal(blurred[13].a, blurred[7].a, 5);
        Assert.All(blurred, c => Assert.Equal(1f, c.r * c.g * c.b));
    }
}

/// <summary>A scene's GameManager with its start hook.</summary>
public class GameManagerHook : GameManager
{
    /// <summary>
    /// Set by the override below; the scene-start test reads it after a frame in SceneResults.
    /// </summary>
    public bool Called;
    protected override void Game_IStart() { Called = true; }
}
