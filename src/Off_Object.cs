using UnityEngine;

/// <summary>
/// Only deactivates the object; nothing here turns it back on.
/// </summary>
public class Off_Object : MonoBehaviour {

    //비활성화 시킬 오브젝트
    public GameObject objects;

    // Use this for initialization
    void Start ()
    {

    }

    // Update is called once per frame
    void Update () 
    {
	
    }

    //비활성화 시킴
    public void Object_Reset()
    {
        objects.SetActive(false);
    }
}
