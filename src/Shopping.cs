/*
 * Sells wigs for carrots. Buy compares the carrot count with the wig price, then either records
 * ownership and charges through GameManager or shows LackMessage.
 */
using UnityEngine;

using UnityEngine.UI;

public class Shopping : MonoBehaviour
{
    #region 각 옵션 가치 배열값
    public int[] wigValue;

    public float[] handSpeedChange;

    public int[] lifeBonus;

    public int[] carrotBonus;

    public int[] scoreBonus;

    public int[] collectionBonus;

    #endregion


    public int[] wigNo;

    public GameManager GM;

    public  GameObject Btn_Buy;

    public GameObject Btn_Select;

    public GameObject LackMessage;

    public Text CarrotValue_Text;

    private int carrot;

    // Use this for initialization
	void Start ()
    {
        carrot = PlayerPrefs.GetInt("Carrot");
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Each frame copies GameManager's carrot count over the value read at Start, so GM holds
        // the real balance.
        carrot = GM.carrot;
	}
    // 구매 버튼
    public void Buy(int a)
    {
        if (carrot >= wigValue[a])
        {
            // Ownership goes under a per-index key, for example "haswig[2]" for a = 2.
            PlayerPrefs.SetInt("haswig[" + a + "]", 1);

            carrot = carrot - wigValue[a];
            
            GM.CarrotValueChange(-wigValue[a],0);

            Btn_Select.SetActive(true);


        }


        //캐럿 값이 가격보다 낮다면
        else if (carrot < wigValue[a])
        {
            LackMessage.SetActive(true);
        }

    }

    public void Select_Wig(int a)
    {
    }
}
