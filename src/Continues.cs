/*
 * Counts a four-second gauge down each frame into the Continue_Timer slider, clamps it at zero,
 * then jumps it to 99999, after which the slider receives that large value every frame;
 * GameManager.Continue_Yes sets it back to 4. Each left-mouse release flips X between 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Continues : MonoBehaviour {

    private bool isContinue=false;
    private float contineGauge;
    public Slider Continue_Timer;
    public GameObject Continue_Box;
    public float continueGaugeTimer;
    private int X = 0;

	// Use this for initialization
	void Awake () {
        continueGaugeTimer = 4.0f;
	}
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {

        continueGaugeTimer -= Time.deltaTime;
        if(continueGaugeTimer<0) {
            continueGaugeTimer = 0;
        }
        if (continueGaugeTimer > 0)
        {
            Continue_Timer.value = continueGaugeTimer;
        }
        if(continueGaugeTimer==0)
        {
            continueGaugeTimer = 99999.0f;
        }
        if (Input.GetMouseButtonUp(0))
        {
            X += 1;
        }
        if (X == 2)
        {
            X = 0;
        }

    }

}
