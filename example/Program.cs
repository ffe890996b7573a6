// The start: plays the Unity host's part. It builds each scene's objects as the scene holds them,
// runs frames and delivers a touch, as Unity would, and prints what the game logs.
using UnityEngine;

public static class ExampleScenes
{
    public static void Register()
    {
        // LoadLevel runs the builder stored under the scene's name, so these keys must match the
        // names passed to Application.LoadLevel.
        Host.Scenes["SceneTop"] = Top;
        Host.Scenes["SceneIllustratedBook"] = IllustratedBook;
    }

    public static void Top()
    {
        // Each Build makes one root object; keys besides name, tag and children name components,
        // whose fields are all set before any Awake runs.
        Host.Build("""{"name":"AppManager","tag":"AppManager","AppMainManager":{},"BtnActController":{},"GameDataManager":{"C_GameData":[{"PrsDataName":"Gallery","PrsDataInit":"000000","PrsDataMAX":"111111"}]}}""");
        Host.Build("""{"name":"AdsManager","AdsManager":{},"DevConnector":{}}""");
        Host.Build("""{"name":"CSVReader","CSVReader":{"CSV_Question":"CSV/Question","CSV_Results":"CSV/Results"}}""");
        Host.Build("""{"name":"EffectPanel","tag":"EffectPanel","children":{"_SettingObject":{}}}""");
        Host.Build("""{"name":"GameManager","GameManager":{}}""");
        Host.Build("""{"name":"MainPanel","tag":"MainPanel","children":{"BtnIllustratedBook":{"GameButtonManager":{"functionName":"AppLoadIllustratedBook"}}}}""");
    }

    public static void IllustratedBook()
    {
        Host.Build("""{"name":"EffectPanel","tag":"EffectPanel","children":{"_SettingObject":{}}}""");
        Host.Build("""{"name":"GameManager","GameManager":{}}""");
        // ParentObj_1 is resolved as a path from MainPanel, so it points at the Grid child built
        // here.
        Host.Build("""{"name":"MainPanel","tag":"MainPanel","GalleryCintroller":{"ParentObj_1":"Grid"},"children":{"Grid":{}}}""");
    }
}

public static class Program
{
    public static void Main()
    {
        ExampleScenes.Register();
        // The old scene's root objects that were not kept go first, then Top builds the new ones;
        // Start waits for the first frame.
        Application.LoadLevel("SceneTop");
        Host.Run(1f);

        Debug.Log("-- touch: illustrated book button");
        // OnClick reaches every MonoBehaviour on the button object; FindChild matches only a
        // direct child's name.
        GameObject.FindWithTag("MainPanel").transform.FindChild("BtnIllustratedBook").gameObject.SendMessage("OnClick");
        Host.Run(1f);

        Debug.Log("-- scene " + Application.loadedLevelName + ", gallery rows:");
        Transform grid = GameObject.FindWithTag("MainPanel").transform.FindChild("Grid");
        for (int i = 0; i < grid.childCount; i++)
        {
            Transform row = grid.GetChild(i);
            AppButtonManager button = row.GetComponent<AppButtonManager>();
            // A row without AppButtonManager prints only its name and position; others add the img
            // child's sprite and the call the button would send.
            Debug.Log(row.name + " at " + row.localPosition + (button == null ? ""
                : " sprite " + row.FindChild("img").GetComponent<UISprite>().spriteName + ", sends " + button.functionName + "(" + button.intArgument + ")"));
        }
    }
}
