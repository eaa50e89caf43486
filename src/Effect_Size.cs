using UnityEngine;

public class Effect_Size : MonoBehaviour {

	// Use this for initialization
    public ParticleSystem Karma;
    private float EffectSize=17;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The size shrinks by 0.01 per frame, so the rate follows the frame rate. Starting from
        // 17, it reaches the floor of 5 after 1200 frames.
        EffectSize = EffectSize - 0.01f;
        Karma.startSize = EffectSize;
        float a=Karma.startSize;
        if(EffectSize<=5.0f)
        {
            Karma.startSize = 5.0f;
        }
        Debug.Log(a);
	}
}
