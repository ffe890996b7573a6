/*
 * Marks a scene move on GameDataManager, then loads the named scene; the mark must come first.
 */
using UnityEngine;

public static class AppSceneLoad
{
    /// <summary>
    /// シーン移動中の印を付けてSceneを読み込む（印は図鑑が消す）
    /// </summary>
    public static void SceneLoad(string SceneName)
    {
        GameDataManager.Instance._SceneMoveFlg = true;
        Application.LoadLevel(SceneName);
    }
}
