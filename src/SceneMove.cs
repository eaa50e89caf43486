/*
 * Runs garbage collection and unloads unused assets, then loads the scene with build index a.
 */
using UnityEngine;

public class SceneMove : MonoBehaviour
{

    public void SendPlayScene(int a)
    {
        System.GC.Collect();
        UnityEngine.Resources.UnloadUnusedAssets();
        Application.LoadLevel(a);
    }
}
