/*
 * Chooses a caption at Start from the stored language number, using English for any unmatched
 * value, and posts a screenshot with it on Click.
 */
using UnityEngine;

public class ShareScreen : MonoBehaviour
{
	private int localNo;
	private string Message;

	void Start(){
		localNo = PlayerPrefs.GetInt("localNo");
		if(localNo == (int)SystemLanguage.Korean){
			Message = "이것이 나의 번뇌!";
		}else if(localNo == (int)SystemLanguage.Japanese){
			Message = "これが私の煩悩!";
		}else{
			Message = "This is my karma!";
		}
	}
	
	public void Click()
	{
		UnitySNS.PostScreenShot(Message);
	}
}
