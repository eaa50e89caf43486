/*
 * Posts a screenshot with a fixed caption through UnitySNS when Click is called.
 */
using UnityEngine;

public class Share_Screen : MonoBehaviour {

    public void Click()
    {
        UnitySNS.PostScreenShot("나의 번뇌 성적표");
    }
}
