/*
 * Snaps the assigned Main camera to one fixed position on call.
 */
using UnityEngine;

public class Camera_Final : MonoBehaviour {

    public Camera Main;
    public void cameramove()
    {
        Main.transform.position=new Vector3(0,-0.1f,-2f);
    }
}
