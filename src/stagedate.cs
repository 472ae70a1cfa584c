/*
 * Holds player progress in static fields, loaded from PlayerPrefs at startup. Awake reads the
 * player number first, so Start can build the per-player level key. Update writes level, money and
 * skills back while a scene loads.
 */
using UnityEngine;
using System.Collections;

   
public class stagedate : MonoBehaviour {

    public static string[,] cardinfo;
    public static int count;
    public static bool updateNew;
    public static int mymoney;
    //玩家信息
    public static int playerNO;
    public static int playerLV;

    //玩家技能
    public static int Qfly1;
    public static int Qfly2;
    public static int Bskill;
    public static int Exp2;

    //玩家最高得分信息
    public static int bestfly;
    public static int bestgold;
    public static int bestscore;
    //玩家历史记录信息
    public static int allfly;
    public static  int allgolds;
    public static int allscore;
    void Awake ()
    {
		playerNO = PlayerPrefs.GetInt ("playerNO");
    }

	void Start () {
		//玩家技能
		Exp2 = PlayerPrefs.GetInt ("Exp2");
		Qfly1 = PlayerPrefs.GetInt ("Qfly1");
		Qfly2 = PlayerPrefs.GetInt ("Qfly2");
		Bskill = PlayerPrefs.GetInt ("Bskill");

		//玩家最高得分信息
		bestfly = PlayerPrefs.GetInt ("bestfly");
		bestgold = PlayerPrefs.GetInt ("bestgold");
		bestscore = PlayerPrefs.GetInt ("bestscore");
		//玩家历史记录信息
		allfly = PlayerPrefs.GetInt ("allfly");
		allgolds = PlayerPrefs.GetInt ("allgolds");
		allscore = PlayerPrefs.GetInt ("allscore");
		//玩家信息
		playerLV = PlayerPrefs.GetInt ("playerLV" + playerNO);

		mymoney = PlayerPrefs.GetInt("mymoney");
		count = PlayerPrefs.GetInt("cardcount");
		print ("i have card count is_"+count+"contian:"+PlayerPrefs.GetString("cardinfo_"+0));
		cardinfo = new string[12,4];
		StartCoroutine(loadDate());
		
	}
	
	// Update is called once per frame
	void Update () {
		// Best and total records are only read in this class, never saved.
		if (Application.isLoadingLevel) {
			PlayerPrefs.SetInt("playerLV" + playerNO , playerLV);

			PlayerPrefs.SetInt("mymoney",mymoney);
			print ("update my LV done!@");
			PlayerPrefs.SetInt("Qfly1",Qfly1);
			PlayerPrefs.SetInt("Qfly2",Qfly2);
			PlayerPrefs.SetInt("Bskill",Bskill);
			PlayerPrefs.SetInt("Exp2",Exp2);
		}
	}
	IEnumerator loadDate()
	{
		// The bound is inclusive: count 2 reads keys cardinfo_0 through cardinfo_2.
		for (int i=0;i<count+1; i++) {
			for(int j=0;j<4;j++)
			{
				// Each stored string holds '|'-separated fields, and field j goes to column j.
				cardinfo[i,j] = PlayerPrefs.GetString("cardinfo_"+i).Split('|')[j];
				print ("cardinfo" + i + "|" + j + ":" + cardinfo[i,j]);
			}
		}
		print ("new date");
		// The whole loop runs before this single yield, inside the StartCoroutine call.
		yield return null;
	}

	
}
