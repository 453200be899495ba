/*
 * Shows the player's saved totals (cars destroyed, enemies destroyed, money earned, races lost and
 * won) in English or Russian, and loads "scene_base" when Enter is pressed. Start reads the
 * counters from preferences once, Update keeps a scale factor tied to screen height, and OnGUI
 * draws the text twice for an offset shadow, formatting money with convert_to_money.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class staistic_s : MonoBehaviour
{
	int i;
	public GUIStyle font;
	public GUIStyle font2;
	int gc_death;
	int gc_enemy_death;
	int gc_money;
	int gc_lose;
	int gc_win;
	float font_size;
	string language;
	public virtual void Start () 
	{
		gc_death=PlayerPrefs.GetInt("gc_death");
		gc_enemy_death=PlayerPrefs.GetInt("gc_enemy_death");
		gc_money=PlayerPrefs.GetInt("gc_money");
		gc_lose=PlayerPrefs.GetInt("gc_lose");
		gc_win=PlayerPrefs.GetInt("gc_win");
		language=PlayerPrefs.GetString("language");
	}
	public virtual void Update () 
	{
		// The scale factor is 1 at 1000 pixels tall, and OnGUI scales around the vertical middle
		// of the left edge.
		font_size=Screen.height*0.001f;
		
		if(Input.GetKeyDown("return"))
		Application.LoadLevel("scene_base");
	}
	public virtual void OnGUI () 
	{
		GUI.depth=-100;
		GUIUtility.ScaleAroundPivot(new Vector2(font_size,font_size),new Vector2(0,Screen.height/2));
		if(language=="eng")
		{
			// The font2 copy is drawn first and the font copy 3 pixels up and left over it, so the
			// first shows through as an offset shadow.
			GUI.Label(new Rect(0,0,Screen.width,Screen.height),RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("YOUR STATISTICS:\nYour car was destroyed: ",gc_death.ToString()),"\nEnemy car was destroyed: "),gc_enemy_death.ToString()),"\nMoney earned: "),convert_to_money(gc_money).ToString()),"\nLose in a race: "),gc_lose.ToString()),"\nWon in a race: "),gc_win.ToString()),"\n\n press ENTER for back to menu"),font2);
			GUI.Label(new Rect(-3,-3,Screen.width,Screen.height),RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("YOUR STATISTICS:\nYour car was destroyed: ",gc_death.ToString()),"\nEnemy car was destroyed: "),gc_enemy_death.ToString()),"\nMoney earned: "),convert_to_money(gc_money).ToString()),"\nLose in a race: "),gc_lose.ToString()),"\nWon in a race: "),gc_win.ToString()),"\n\n press ENTER for back to menu"),font);
		}
		else
		{
			GUI.Label(new Rect(0,0,Screen.width,Screen.height),RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ВАША СТАТИСТИКА:\nВаша тачка была взорвана раз: ",gc_death.ToString()),"\nВрагов взорвано: "),gc_enemy_death.ToString()),"\nВсего денег заработано: "),convert_to_money(gc_money).ToString()),"\nПоражений в гонках: "),gc_lose.ToString()),"\nПобед в гонках: "),gc_win.ToString()),"\n\n нажмите ENTER, чтобы выйти в меню"),font2);
			GUI.Label(new Rect(-3,-3,Screen.width,Screen.height),RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ВАША СТАТИСТИКА:\nВаша тачка была взорвана раз: ",gc_death.ToString()),"\nВрагов взорвано: "),gc_enemy_death.ToString()),"\nВсего денег заработано: "),convert_to_money(gc_money).ToString()),"\nПоражений в гонках: "),gc_lose.ToString()),"\nПобед в гонках: "),gc_win.ToString()),"\n\n нажмите ENTER, чтобы выйти в меню"),font);
		}
	}
	/// <summary>
	/// Formats an integer with a comma every three digits and a leading "$": it walks the digits
	/// from the right to build a reversed string, then reverses that string back.
	/// </summary>
	public virtual string convert_to_money (int value) 
	{
		string a=value.ToString();
		string result=string.Empty;
		string final=string.Empty;
		int temp=0;
		// i is a field shared by both loops, so each loop resets it to 0.
		i=0;
		for(;i<Extensions.get_length(a);i++) {
			result=RuntimeServices.op_Addition(result,a.Substring(a.Length-1-i,1));
			temp++;
			// After every third digit a comma is added unless that digit is the last one, so no
			// comma leads the number; e.g. 1234567 builds "765,432,1".
			if(temp==3)
			{
				temp=0;
				if(a.Length>3)
				if(a.Length-1!=i)
				result=RuntimeServices.op_Addition(result,",");
			}
			;}

		i=0;
		// Reversing "765,432,1" gives "1,234,567", and the prefix makes "$1,234,567"; 123456 gets
		// no leading comma and becomes "$123,456".
		for(;i<Extensions.get_length(result);i++) {
			final=RuntimeServices.op_Addition(final,result.Substring(result.Length-1-i,1));
			;}

		final=RuntimeServices.op_Addition("$",final);
		return final;
	}
}
