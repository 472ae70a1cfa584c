/*
 * Picks one of the nine help strings at random in Start and draws it on every GUI pass.
 */
using UnityEngine;

public class helpString : MonoBehaviour {

	public GUIStyle stString;
	private int no;
	public string[] helps ={"【飞行日记-第40页】\n 身上的美女卡\n 每强化一次\n 能力都会提升!~",
		"【飞行日记-第20页】\n 钱总不够，\n 我只能这样想：\n o0（偶尔去商店洗洗盘子也不错T-T）~） ",
		"【飞行日记-第41页】\n 为什么!\n 我不能强化T-T...~ ",
		"【飞行日记-第06页】\n 好东西满天飞!\n 大金币！大宝石！\n 轰！。。。额还有大火球",
		"【飞行日记-第28页】\n 在属性界面\n 可以选择出战的美女!~",
		"【飞行日记-第15页】\n 商店里\n 好多漂亮的美女卡啊， \n 攒够了钱过去看看~",
		"【飞行日记-第18页】\n 手指往上这么一比划~\n 眼前瞬间清净了！\n 恩~飞之前得去商店准备几个",
		"【飞行日记-第36页】\n 美女跟着出战能升级,\n 到了10级能给她强化~",
		"【飞行日记-第40页】\n 美女卡每强化一次\n 基础属性都会提升~\n 据说还有什么地方也跟着提高了？"
	};
	void Start () {
		// The integer maximum is exclusive, giving 0–8; adding strings needs a wider bound.
		no=Random.Range(0,9);
	}
	
	void Update () {
	
	}

	void OnGUI(){
		GUI.Label (new Rect (Screen.width*0.1f,Screen.height*0.15f,Screen.width*0.81f, Screen.height*0.5f), ""+helps[no],stString);
		
	}
}
