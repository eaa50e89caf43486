/*
 * Sends image bytes and text to an Android Java method named PostSNS on the current Unity
 * activity. PostScreenShot reads the screen into a texture, encodes it as PNG and passes it to
 * Post. On first use, Post creates a UnitySNS GameObject, whose Awake fetches the activity that
 * CallPostFunction later calls.
 */
using UnityEngine;

public class UnitySNS : MonoBehaviour
{	
	private static UnitySNS m_Instance = null;
	
	private AndroidJavaObject m_activity;
	
	void Awake()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		m_activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
	}
	
	public static void Post(byte[] image, string text)
	{
		if (m_Instance == null)
		{
			GameObject singleton = new GameObject("UnitySNS");
			m_Instance = singleton.AddComponent<UnitySNS> ();
		}
		
		m_Instance.CallPostFunction(image, text);
	}
	
	public static void PostScreenShot(string text)
	{
		Texture2D t = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		t.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		
		t.Apply();
		
		byte[] d = t.EncodeToPNG();
		Destroy (t);
		
		Post (d, text);
	}
	
	void CallPostFunction(byte[] image, string text)
	{
		m_activity.Call ("PostSNS", image, text);
	}
}
