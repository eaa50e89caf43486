/*
 * Each call to Font_Change loads a random sprite from Resources named "Result_000" to
 * "Result_004".
 */
using UnityEngine;

public class Result_Font : MonoBehaviour {

    public GameObject ResultFont;

    public Sprite[] Result_Fonts;

    private int fontNum;

    public void Font_Change()
    {
        fontNum = Random.Range(0, 5);
        ResultFont.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Result_" + fontNum.ToString("000"));


    }

}
