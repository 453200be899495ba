/*
 * Runs a scrolling list of six event rows and a detail panel for the event picked from that list.
 * While no object tagged "tag_message" exists, FixedUpdate gives each row its event index from
 * upper_line, shows or hides the scroll arrows, highlights the selected row and sizes the panel to
 * the screen. FixedUpdate also advances a short fade-in. The scroll methods move upper_line, tell
 * the slidebar and save the position in PlayerPrefs. change() restarts the fade and rebuilds the
 * description and info strings in the stored language, and OnGUI draws them, or a blocked message,
 * for selected_line.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// all_lines must hold at least six row objects, each with an event_line_s component. event_text
/// and event_info need at least 25 slots, because both text builders write indices 0 to 24 and
/// OnGUI indexes them with selected_line.
/// </summary>
[Serializable]
public class event_line_controller_s : MonoBehaviour
{
	/// <summary>
	/// Drawn stretched behind the detail panel, tinted light grey and faded with alpha in OnGUI.
	/// </summary>
	public Texture2D black_texture;

	/// <summary>
	/// Style for the event title and description, drawn over the whole panel and scaled around the
	/// panel's top centre.
	/// </summary>
	public GUIStyle font;

	/// <summary>
	/// Style for the left column of field labels, which starts at the panel's vertical midpoint.
	/// </summary>
	public GUIStyle font2;

	/// <summary>
	/// Style for the right column of values from event_info, drawn from the panel's centre point.
	/// </summary>
	public GUIStyle font3;

	/// <summary>
	/// Panel rectangle in screen pixels. FixedUpdate recomputes it on each tick while no message
	/// object is present, so it follows resolution changes. It stays at zero until the first such
	/// tick.
	/// </summary>
	private float black_x;

	private float black_y;

	private float black_width;

	private float black_height;

	/// <summary>
	/// Loop counter kept as a field and shared by the loops in Start and FixedUpdate.
	/// </summary>
	private int i;

	/// <summary>
	/// Number of events in the list. scroll_down stops once the six visible rows reach it, and the
	/// down arrow hides only when upper_line + 6 equals it exactly.
	/// </summary>
	public int total_lines;

	/// <summary>
	/// Index of the event in the top row, so the rows show upper_line to upper_line + 5. It is read
	/// from and written to the "upper_line" PlayerPrefs key, so the list reopens at the same
	/// position.
	/// </summary>
	public int upper_line;

	/// <summary>
	/// The six row objects from top to bottom; each one receives set_line with the absolute event
	/// index it should display.
	/// </summary>
	public GameObject[] all_lines;

	/// <summary>
	/// Event whose details the panel shows; -1 means nothing is selected, and OnGUI then draws no
	/// panel. It is also the index appended to the time and score keys that both text builders
	/// read.
	/// </summary>
	public int selected_line;

	/// <summary>
	/// Cached event_line_s components of all_lines, in the same order, filled in Start and read and
	/// written in FixedUpdate.
	/// </summary>
	private event_line_s[] all_lines_s;

	/// <summary>
	/// Reference screen height for text scaling: every label is scaled by Screen.height /
	/// font_size. For example, 700 / 1400 gives 0.5 on a 700-pixel-high screen, and the scale is
	/// 1.0 at 1400.
	/// </summary>
	private float font_size;

	/// <summary>
	/// Per-event description shown at the top of the panel, indexed by event number from 0.
	/// </summary>
	public string[] event_text;

	/// <summary>
	/// Per-event value column: fixed rows for condition, prize, laps, rivals and weapon, followed
	/// by the saved best time and score. Both this block and the label text in OnGUI start with two
	/// blank lines, so each value sits on the same row as its label.
	/// </summary>
	public string[] event_info;

	/// <summary>
	/// Highest event index the player may open, read from the "event_open" PlayerPrefs key. For
	/// example, with 3, events 0 to 3 show details and event 4 and above show the blocked message.
	/// </summary>
	private int event_open;

	/// <summary>
	/// Opacity applied to the whole panel. change() sets it to 0 and FixedUpdate ramps it up to 1.
	/// </summary>
	private float alpha;

	/// <summary>
	/// Fixed-update ticks since the last change(); from 10 on, alpha is held at exactly 1.
	/// </summary>
	private int alpha_rel;

	/// <summary>
	/// Language code from PlayerPrefs. OnGUI uses English only for "eng", and change() builds
	/// Russian text only for "rus". Any other value therefore gives Russian labels with English
	/// descriptions.
	/// </summary>
	private string language;

	/// <summary>
	/// Allocates the component cache with exactly six slots, matching the six rows that Start and
	/// FixedUpdate loop over.
	/// </summary>
	public event_line_controller_s()
	{
		all_lines_s = new event_line_s[6];
	}

	/// <summary>
	/// Restores the scroll position and unlock progress from PlayerPrefs, caches the row components
	/// and builds an initial set of strings.
	/// </summary>
	public virtual void Start()
	{
		upper_line = PlayerPrefs.GetInt("upper_line");
		for (i = 0; i < 6; i++)
		{
			// Looks the component up by its type name. Every row must carry event_line_s, because
			// FixedUpdate reads curr_event and writes selected on these cached entries every tick.
			all_lines_s[i] = (all_lines[i].GetComponent("event_line_s") as event_line_s);
		}
		// Used as the divisor in every ScaleAroundPivot call in OnGUI.
		font_size = 1400f;
		// Always builds English text here, before language is read below. It uses whatever
		// selected_line holds at this moment, before it is reset to -1, for the time and score
		// keys. change() later rebuilds the strings for the stored language.
		set_text_eng();
		event_open = PlayerPrefs.GetInt("event_open");
		// Starts with no selection, so OnGUI draws nothing until selected_line is set to an event
		// index.
		selected_line = -1;
		language = PlayerPrefs.GetString("language");
	}

	/// <summary>
	/// Called at Unity's fixed timestep. It refreshes the list layout when no message is open and
	/// advances the panel fade on every tick.
	/// </summary>
	public virtual void FixedUpdate()
	{
		// Layout and selection refresh only when no object tagged "tag_message" exists, so rows,
		// arrows and panel size hold still while such an object is present. The fade below still
		// advances in that case.
		if (UnityScript.Lang.Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_message")) == 0)
		{
			for (i = 0; i < 6; i++)
			{
				// Each row gets its absolute event index. For example, with upper_line 4 the rows
				// receive 4, 5, 6, 7, 8 and 9.
				all_lines[i].SendMessage("set_line", upper_line + i);
			}
			// The up arrow hides only at the very top of the list; any positive upper_line shows
			// it.
			if (upper_line == 0)
			{
				GameObject.Find("arrow_up").SendMessage("set_visible", 0);
			}
			else
			{
				GameObject.Find("arrow_up").SendMessage("set_visible", 1);
			}
			// The down arrow hides only when the bottom row is exactly the last event. For
			// example, with 25 events it hides at upper_line 19, where the rows show 19 to 24.
			if (upper_line + 6 == total_lines)
			{
				GameObject.Find("arrow_down").SendMessage("set_visible", 0);
			}
			else
			{
				GameObject.Find("arrow_down").SendMessage("set_visible", 1);
			}
			// Every highlight is cleared first, so a row that was highlighted before scrolling
			// loses its mark when it now shows a different event.
			for (i = 0; i < 6; i++)
			{
				all_lines_s[i].selected = 0;
			}
			for (i = 0; i < 6; i++)
			{
				// Highlights each visible row whose current event equals selected_line. No row
				// matches when the selected event is scrolled out of view.
				if (all_lines_s[i].curr_event == selected_line)
				{
					all_lines_s[i].selected = 1;
				}
			}
			// The panel is a square with sides 55% of the screen height. For example, at 1920x1080
			// the side is 594.
			black_height = (float)((double)Screen.height * 0.55);
			black_width = black_height;
			// Flush with the right edge and centred vertically. At 1920x1080 this gives x = 1920 -
			// 594 = 1326 and y = 540 - 297 = 243.
			black_x = Screen.width - black_width;
			black_y = Screen.height / 2f - black_height / 2f;
		}
		// Fade-in after change(): ticks 1 to 9 each add 0.1, reaching about 0.9, and tick 10 sets
		// alpha to exactly 1, which removes accumulated float error. The counter keeps growing
		// afterwards, so alpha stays at 1 until the next change().
		alpha_rel++;
		if (alpha_rel < 10)
		{
			if (!(alpha >= 1f))
			{
				alpha += 0.1f;
			}
		}
		else
		{
			alpha = 1f;
		}
	}

	/// <summary>
	/// Moves the window down one event only while an event remains below the bottom row, so
	/// upper_line never exceeds total_lines - 6 by this path. For example, with 25 events it stops
	/// at 19.
	/// </summary>
	public virtual void scroll_down()
	{
		if (upper_line + 6 < total_lines)
		{
			upper_line++;
			// Sends the new position so the slidebar stays in step with the list; this happens
			// only when the position actually changed.
			GameObject.Find("slidebar").SendMessage("change_value", upper_line);
		}
		// The position is saved on every call, even when it was already at the end and did not
		// move.
		PlayerPrefs.SetInt("upper_line", upper_line);
	}

	/// <summary>
	/// Moves the window up one event, stopping at 0, and syncs the slidebar and PlayerPrefs the
	/// same way scroll_down does.
	/// </summary>
	public virtual void scroll_up()
	{
		if (upper_line > 0)
		{
			upper_line--;
			GameObject.Find("slidebar").SendMessage("change_value", upper_line);
		}
		PlayerPrefs.SetInt("upper_line", upper_line);
	}

	/// <summary>
	/// Sets the top row directly and saves it, with no range check and no message back to the
	/// slidebar. FixedUpdate applies the new value to the rows and arrows on its next refresh.
	/// </summary>
	public virtual void set_upper_line(int value)
	{
		upper_line = value;
		PlayerPrefs.SetInt("upper_line", upper_line);
	}

	/// <summary>
	/// Draws the detail panel on each GUI pass while an event is selected. An open event shows its
	/// title and description, a label column and a value column. An event above event_open shows
	/// only a blocked message.
	/// </summary>
	public virtual void OnGUI()
	{
		// No panel and no text at all while selected_line is -1.
		if (selected_line > -1)
		{
			// The background is tinted grey and the text drawn after it is white. Both use alpha,
			// so the whole panel fades in together.
			GUI.color = new Color(0.85f, 0.85f, 0.85f, alpha);
			GUI.DrawTexture(new Rect(black_x, black_y, black_width, black_height), black_texture);
			GUI.color = new Color(1f, 1f, 1f, alpha);
			if (language == "eng")
			{
				// Details appear only for events up to event_open; a selected_line above it falls
				// through to the blocked message.
				if (event_open >= selected_line)
				{
					// Each label is scaled around its own pivot: the title around the panel's top
					// centre, the labels around the left edge at mid-height, and the values around
					// the panel centre.
					GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x + black_width / 2f, black_y));
					GUI.Label(new Rect(black_x, black_y, black_width, black_height), event_text[selected_line], font);
					// The matrix is reset to identity between labels so each scale starts fresh
					// instead of multiplying onto the previous one.
					GUI.matrix = Matrix4x4.identity;
					GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x, black_y + black_height / 2f));
					// Label rows in English. The two leading blank lines match the start of each
					// event_info block so the values line up.
					GUI.Label(new Rect(black_x, black_y + black_height / 2f, black_width, black_height), "\n\n  CONDITION:\n  PRIZE:  \n  TYPE:\n  RIVALS:\n  WEAPON:\n  BEST TIME:\n  SCORE:", font2);
					GUI.matrix = Matrix4x4.identity;
					GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x + black_width / 2f, black_y + black_height / 2f));
					// The value rectangle starts at half the panel width, so the values form a
					// second column beside the labels.
					GUI.Label(new Rect(black_x + black_width / 2f, black_y + black_height / 2f, black_width, black_height), event_info[selected_line], font3);
				}
				else
				{
					// The blocked message is pushed down by six blank lines so it sits lower in
					// the panel, under the same title scaling.
					GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x + black_width / 2f, black_y));
					GUI.Label(new Rect(black_x, black_y, black_width, black_height), "\n\n\n\n\n\nTHE EVENT IS BLOCKED\n", font);
				}
			}
			else if (event_open >= selected_line)
			{
				GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x + black_width / 2f, black_y));
				GUI.Label(new Rect(black_x, black_y, black_width, black_height), event_text[selected_line], font);
				GUI.matrix = Matrix4x4.identity;
				GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x, black_y + black_height / 2f));
				// The row order here matches the English labels and the value order in event_info.
				GUI.Label(new Rect(black_x, black_y + black_height / 2f, black_width, black_height), "\n\n  УСЛОВИЯ:\n  ПРИЗ:  \n  КРУГИ:\n  СОПЕРНИКИ:\n  ОРУЖИЕ:\n  ЛУЧШЕЕ ВРЕМЯ:\n  ЛУЧШИЙ СЧЁТ:", font2);
				GUI.matrix = Matrix4x4.identity;
				GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x + black_width / 2f, black_y + black_height / 2f));
				GUI.Label(new Rect(black_x + black_width / 2f, black_y + black_height / 2f, black_width, black_height), event_info[selected_line], font3);
			}
			else if (language == "eng")
			{
				GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x + black_width / 2f, black_y));
				GUI.Label(new Rect(black_x, black_y, black_width, black_height), "\n\n\n\n\n\nTHE EVENT IS BLOCKED\n", font);
			}
			else
			{
				// Russian blocked message, used when the language is not "eng" and the selected
				// event is above event_open.
				GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(black_x + black_width / 2f, black_y));
				GUI.Label(new Rect(black_x, black_y, black_width, black_height), "\n\n\n\n\n\nСОБЫТИЕ ЗАКРЫТО\n", font);
			}
		}
	}

	/// <summary>
	/// Builds the Russian description and value strings for all 25 events. Every value block embeds
	/// the time and score saved for selected_line, not for its own index. Only
	/// event_info[selected_line], the one OnGUI shows, therefore carries its own results.
	/// </summary>
	public virtual void set_text()
	{
		string time_text = default(string);
		string score_text = default(string);
		// The key is "score_for_event" followed by the index. For example, selected_line 3 reads
		// "score_for_event3".
		score_text = PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString()));
		// A stored value of "NOTHING" is shown as a fixed Russian placeholder instead of the raw
		// text.
		if (score_text == "NOTHING")
		{
			score_text = "ЗАЕЗДА НЕ БЫЛО";
		}
		// Same pattern with "time_for_event", and the same "NOTHING" substitution below.
		time_text = PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()));
		if (time_text == "NOTHING")
		{
			time_text = "ЗАЕЗДА НЕ БЫЛО";
		}
		// Descriptions are fixed text; only the value blocks depend on the saved results.
		event_text[0] = "Событие 1 - Воспоминания.\n\nКогда-то давно я был на вершине\n гоночного бизнеса. Я имел супер\nтачку и самые крутые апгрейды.\n Огромная пушка на крыше,\nшмаляла ракетами словно танк.\nВражеские тачки разлетались\nкак куча мусора.\nЯ помню этот день, как буд-то это\nбыло вчера...";
		// Value block: fixed rows for condition, prize, laps, rivals and weapon, then the time and
		// the score, each on its own indented line. The same shape is repeated for every event
		// below.
		event_info[0] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  НЕТ\n  НЕТ  \n  3 КРУГА\n  5\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[1] = "Событие 2 - Возвращение.\n\nСообщение от Джейсона:\nКакие люди! С возвращением, дружище!\nПосле той аварии тебя собирали\nпо частям! Но, похоже твои раны\nуже зажили? Решил опять показать всем\nнам Кузькину мать?!\nДавай, прикупи какой-нибудь драндулет\nи погоняем как в старые добрые времена.\nНу что? Ты готов?";
		event_info[1] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА F\n  600$  \n  2 КРУГА\n  1\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[2] = "Событие 3 - Вызов от Томми.\n\nСообщение от Джейсона:\nПришло время показать тебя другим\nгонщикам. Ты помнишь Томми?\n Этот чудак слышал, что ты начал с нуля.\nПохоже, он решил поквитаться с тобой\n за старые обиды.\nДавай за руль!";
		event_info[2] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА F\n  600$  \n  1 КРУГ\n  2\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[3] = "Событие 4 - Фрэнк приглашает.\n\nСообщение от Фрэнка:\nЭй, чувак. Хочешь настоящее состязание?\nЯ прикупил новую тачку, и собираюсь\nстать первым в этой гонке.\nТвоё корыто еще может ездить?\nПрисоединяйся! И будь готов проиграть!";
		event_info[3] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА F\n  1000$  \n  3 КРУГА\n  5\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[4] = "Событие 5 - Горячее солнце.\n\nСообщение от Джейсона:\nУ тебя неплохо получается.\nЕсть идея устроить гонку на пляже.\nТолько сильнейшии гонщики.\nТы, я, Фрэнк и Томми\nБудет большой приз, погнали!";
		event_info[4] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА F\n  1500$  \n  2 КРУГА\n  3\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[5] = "Событие 6 - Адская конструкция\n\nСообщение от Гравера:\nПривет! Я следил за тобой.\nПохоже ты способен на большее, чем\nэти неудчники. Мы собираемся\nустроить гонку на адской конструкции.\nЭта трасса построена прямо над лавой.\nТачки доставляют вертолётом.\nНо если твоя тачка - полный хлам,\nты нам нам не нужен.";
		event_info[5] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА D\n  2000$  \n  3 КРУГА\n  2\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[6] = "Событие 7 - Один против всех\n\nСообщение от Джейсона:\nПривет!\nПохоже, ты предал наш маленький клуб\nи связался с Гравером?\nРебята злы на тебя, говорят ты\nбудешь крясной тряпкой для каждого!\nУдачи в заезде!\n";
		event_info[6] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА D\n  2000$  \n  1 КРУГ\n  5\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[7] = "Событие 8 - Тест гидравлики\n\nСообщение от Фредди:\nПривет, чувак! Знаешь что у меня есть?\nЭто новая гидравлика!\nЯ побеждаю всех благодаря ей!\nЯ знаю, твоё корыто просто\nрасходится по швам когда приземляется\nна колёса! Потому что твоя гидравлика\nдрянь! Без стрельбы я сделаю тебя!";
		event_info[7] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА D\n  2000$  \n  2 КРУГА\n  5\n  ЗАПРЕЩЕНО\n  ", time_text), "\n  "), score_text);
		event_text[8] = "Событие 9 - Новая пушка Фрэнка\n\nСообщение от Фрэнка:\nДа, ты несколько раз победил.\nНо, я считаю, что тебе повезло.\nЯ установил новую лазерную пушку\nна свою тачку. Жалко мне тебя, приятель.\nОна просто разрывает на куски\nлюбую тачку!\nПодъезжай если не струсил!\nВ этой гонке будет жарко!";
		event_info[8] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА D\n  3000$  \n  3 КРУГА\n  5\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[9] = "Событие 10 - Мистер Фего в ярости\n\nСообщение от Джейсона:\nМистер Фего собирался занять трассу\nна пляже, но мы его опередили\nЕго тачка это просто ад!\nПопробуем проехаться, но\nпохоже он попытается помешать!\n Будь осторожен когда будешь рядом\n с ним. Победа для него не главное.\nОн просто любит всё взрывать!";
		event_info[9] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА D\n  3000$  \n  3 КРУГА\n  5\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[10] = "Событие 11 - Вызов от Самуэля\n\nСообщение от Самуэля:\nПомнишь меня?\n Никто не помнит старика Самуэля!\nГоды берут своё...Да и тачка хлам.\nНо я всё еще способен надрать зад\nюнцу типа тебя!\n Давай за руль!\nМоя пенсия на кону!";
		event_info[10] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА D\n  3500$  \n  4 КРУГА\n  1\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[11] = "Событие 12 - Лазерный вечеринка\n\nСообщение от Гравера:\nКак дела, приятель?\nЕсть идея замутить гонку\nна троих. Все с лазерными\nпушками. Развалюх в гонку не берём!\nКупи тачку с лазером, если хочешь\nгонять с нами!";
		event_info[11] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  3500$  \n  5 КРУГОВ\n  2\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[12] = "Событие 13 - Большая гонка\n\nСообщение от Фрэнка:\nКак я зол, приятель!\nВы все меня достали!\nНа этот раз я поквитаюсь со всеми!\nБольшая трасса, много машин,\nмного денег!\nВы познаете мой гнев! Погнали!";
		event_info[12] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  3500$  \n  3 КРУГА\n  5\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[13] = "Событие 14 - Гарри не впечатлен\n\nСообщение от Гарри:\nВсем понятно, что твои победы\nэто просто везение!\nКак насчёт честного заезда 1 на 1?\nОдин круг, одна попытка,\nникакой стрельбы!\nДа ты уже струсил, я же вижу!";
		event_info[13] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  2500$  \n  1 КРУГ\n  1\n  ЗАПРЕЩЕНО\n  ", time_text), "\n  "), score_text);
		event_text[14] = "Событие 15 - Тодд и Гарри\n\nСообщение от Гарри:\nПроклятие! Ты победил, потому что\nя отключил пушку! Давай еще раз!\nТодд будет с нами! На этот раз\nмы тебя уничтожим! На этой трассе\nмы хозяева!\nЩегол... Да кем ты себя возомнил!?";
		event_info[14] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  3500$  \n  3 КРУГА\n  2\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[15] = "Событие 16 - Тодд хочет мести\n\nСообщение от Тодда:\nПоздравляю с победой.\nПо правде говоря, Гарри только\nмешался нам. Предлагаю заезд\nодин на один. На адской конструкции.\nТы узнаешь насколько мощна моя пушка\nкогда меня ничего не сдерживает!";
		event_info[15] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  3500$  \n  4 КРУГА\n  1\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[16] = "Событие 17 - Серьёзные ребята\n\nСообщение от Джейсона:\nТы снова рулишь, приятель!\nТут получил приглашение на\nбольшую гонку. Куча машин, с крутыми\nапгрейдами. Не хватает еще одного!\nДавай, подъезжай, тут будут все\nсерьёзные ребята.";
		event_info[16] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  4000$  \n  4 КРУГА\n  5\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[17] = "Событие 18 - Клуб Охотников\n\nСообщение от Хэнка:\nТебе удалось победить. Поздравляю.\nПохоже, ты достоин уважения.\nМы приглашаем ребят, которые\nсчитают себя непобедимыми,\nи уничтожаем их. Это будет просто охота.\nМы так развлекаемся.\nЕсли победишь - получишь хороший приз.";
		event_info[17] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  4500$  \n  2 КРУГА\n  5\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[18] = "Событие 19 - Богач ЖоЖо\n\nСообщение от ЖоЖо:\nЭй, приятель. Да ты похоже\nсильно гордишься своими\nмаленькими победами? Вот что\nя скажу тебе! Одно колесо моей тачки,\nстоит дороже чем весь твой драндулет!\nПогнали 1 на 1! И ты поймешь,\nчто не ровня настоящим гонщикам!";
		event_info[18] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА C\n  4500$  \n  2 КРУГА\n  1\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[19] = "Событие 20 - 6 кругов ада\n\nСообщение от Джейсона:\nВоу, приятель! Хочешь с нами?\nИдея просто огонь! Тесная трасса,\nкуча машин с большими пушками!\nНо тебе будет нужна хорошая тачка!\nМистер Фего спонсирует заезд!\nГоворят, он ищет новых людей\nв свой элитный клуб!";
		event_info[19] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА B\n  5000$  \n  6 КРУГОВ\n  5\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[20] = "Событие 21 - Мистер Фего ждёт\n\nСообщение от Мистера Фего:\nВижу, ты обзавёлся нормальной\nтачкой? Похоже, ты созрел для\nсерьёзной гонки! Для начала я тебя\nпротестирую в зазде 1 на 1.\nЕсли хорошо себя покажешь,\nприглашу тебя в наш клуб\nэлитных гонщиков!";
		event_info[20] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА B\n  5000$  \n  4 КРУГА\n  1\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[21] = "Событие 22 - Элита на пляже\n\nСообщение от Мистера Фего:\nНу, хорошо. Ты достоин уважения.\nМы прогнали нищебродов с пляжа,\nи собираемся устроить серьёзную\nгонку.\nЕсли победишь, будешь один из нас!";
		event_info[21] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА B\n  5000$  \n  3 КРУГА\n  1\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[22] = "Событие 23 - Первый среди лучших\n\nСообщение от Мистера Фего:\nГонка среди лучших гонщиков.\nПобедитель получает звание\nлучшего гонщика нашего клуба!\nГотовь тачку!\nВ этой гонке я буду беспощаден!";
		event_info[22] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА B\n  6000$  \n  5 КРУГОВ\n  5\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[23] = "Событие 24 - Таинственный гонщик\n\nСообщение от Мистера Фего:\nДружище! Тут объявился какой-то\nнеизвестный гонщик!\nОн уделал всех наших ребят!\nИ теперь требует гонку с лучшим!\nВся надежда на тебя, иначе\nмы будем опозорены! За руль!";
		event_info[23] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА B\n  6000$  \n  4 КРУГА\n  1\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
		event_text[24] = "Событие 25 - Великая Гонка\n\nСообщение от Мистера Фего:\nНастала пора защитить твой титул\nЛучшего гонщика! В этой большой\nгонке, победит самый безумный!\nЗаводи тачку, погнали!";
		event_info[24] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  МАШИНА КЛАССА B\n  6000$  \n  6 КРУГОВ\n  5\n  РАЗРЕШЕНО\n  ", time_text), "\n  "), score_text);
	}

	/// <summary>
	/// English counterpart of set_text, reading the same time and score keys for selected_line. It
	/// inserts the stored strings as they are, with no "NOTHING" substitution, and looks them up
	/// again for each of the 25 entries.
	/// </summary>
	public virtual void set_text_eng()
	{
		// Description for event index 0. Like every other entry, it is written into a slot of the
		// event_text array.
		event_text[0] = "Event 1 - Memories.\n\nOnce upon a time I was on\ntop of the racing business.\nI had a supercar with the most badass\n upgrades. The huge cannon reduced\n my enemies to specks of dust.\nBut all at once, I lost everything...";
		// With selected_line 2, this reads "time_for_event2" and "score_for_event2" and appends
		// them after the fixed rows, separated by a newline and two spaces.
		event_info[0] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  NO\n  NO  \n  3 LAPS\n  5\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[1] = "Event 2 - Retrieval.\n\nMessage from Jason:\nHello my friend!  Welcome back, buddy!\nI'm glad you decided to come back\nto racing. I have not seen you in\n way too long! I hope your\nwounds have healed.\n Let's buy a car and drive\njust like old times. So now what?\n Are you ready, or are you afraid?";
		event_info[1] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: F\n  $600  \n  2 LAPS\n  1\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[2] = "Event 3 - Challenge from Thomas.\n\nMessage from Jason:\nIt's time to meet some other drivers.\nDo you remember Thomas?\nThe old loon heard that you\nare back in the game,\n and it seems he wants to get\neven with you for old grievances.\nLet's drive! I'm with you!";
		event_info[2] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: F\n  $600  \n  1 LAPS\n  2\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[3] = "Event 4 - Frank invites.\n\nMessage from Frank:\nHey man. You want real competition?\nI bought a new car, and I'm going\nstart in pole position.\nYou still got it in you?\nJoin us, and be ready to race!";
		event_info[3] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: F\n  $1,000  \n  3 LAPS\n  5\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[4] = "Event 5 - Burning sun.\n\nMessage from Jason:\nYou drove pretty well.\nThere is a plan to organize a race\non the beach. Only the best drivers\nwill be invited, so it will be\nyou, me, Frank and Thomas.\nWinner takes a big prize!";
		event_info[4] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: F\n  $1,500  \n  2 LAPS\n  3\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[5] = "Event 6 - Hell Construction.\n\nMessage from Graver:\nHello! I've been watching you.\nLooks like you're capable\nof whipping these losers.\nWe're going to have a race on\nthe hell construction site.\nThis path is built right above\nthe lava, and if you slip up your\ncar is trashed and we can’t help you!";
		event_info[5] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: D\n  $2,000  \n  3 LAPS\n  2\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[6] = "Event 7 - One against all.\n\nMessage from Jason:\nHi! The boys are angry at you.\nThey think you race dirty.\nThis time everyone will be against you.\nPut on your car’s great armor! Good luck!";
		event_info[6] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: D\n  $2,000  \n  1 LAPS\n  5\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[7] = "Event 8 - Test of Absorber.\n\nMessage from Fred:\nHi dude! You know what I have?\nThis is a new suspension system!\nIt helps me win without any weapons!\nWill you try it? Put the gun away,\nno shooting in this race!";
		// Event 8's weapon row says BANNED, while the other events at this tier say ALLOWED.
		event_info[7] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: D\n  $2,000  \n  2 LAPS\n  5\n  BANNED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[8] = "Event 9 - Frank's New Gun.\n\nMessage from Frank:\nYes, you won a few times.\nBut I believe that you are lucky.\nI installed a new laser cannon on my car.\nI feel sorry for you, buddy.\nI’m gonna turn up the heat and\nkick your asses if you have\nthe balls to even race me.";
		event_info[8] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: D\n  $3,000  \n  3 LAPS\n  5\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[9] = "Event 10 - Mr. Fego is angry.\n\nMessage from Jason:\nMr. Fego is going to take a lane\non the beach, but we are ahead.\nHis car is like a bat out of hell\nthough! Let's focus on driving\nwhile he tries to stop us!\nBe careful when you’re close to him.\nWinning is not important to him.\nHe just likes to blow up everything!";
		event_info[9] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: D\n  $3,000  \n  3 LAPS\n  5\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[10] = "Event 11 - Challenge from Samuel.\n\nMessage from Samuel:\nDo you remember me?\nNobody remembers the old man Samuel!\nMy car is not what it used to be...\nbut I'm still able to kick ass\nand take names of young men like you!\nLet's roll! My pension is at stake!";
		event_info[10] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: D\n  $3,500  \n  4 LAPS\n  1\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[11] = "Event 12 - Laser party.\n\nMessage from Graver:\nHow you doing, buddy?\nThere is an idea to stir up a new\nrace with all cars packing laser guns.\nYou need a real good car. Join us!";
		event_info[11] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $3,500  \n  5 LAPS\n  2\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[12] = "Event 13 - Big Race.\n\nMessage from Frank:\nMan, am I pissed! All of you got me!\nThis time, I will get even with everyone!\nOn a big track, with a lot of cars,\nfor a lot of money! Let's drive!";
		event_info[12] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $3,500  \n  3 LAPS\n  5\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[13] = "Event 14 - Gary was not impressed.\n\nMessage from Gary:\nIt's clear that your victory was\njust lucky! How about we race 1 on 1?\nOne lap, one try, no weapons.\nYou're gonna chicken out, I know it!";
		event_info[13] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $2,500  \n  1 LAPS\n  1\n  BANNED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[14] = "Event 15 - Todd and Gary.\n\nMessage from Gary:\nYou won because I turned off the gun!\nCome on back! Todd will race with us\nthis time and we will destroy you!\nOn this road, we are the hosts!";
		event_info[14] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $3,500  \n  3 LAPS\n  2\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[15] = "Event 16 - Todd seeks revenge.\n\nMessage from Todd:\nCongratulations on your victory.\nTo be honest, Gary only hindered us.\nI suggest a 1 on 1 race in\n the hell construction site.\nAnd you know how powerful my gun is\n when I have nothing holding me back!";
		event_info[15] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $3,500  \n  4 LAPS\n  1\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[16] = "Event 17 - Serious Guy’s\n\nMessage from Jason:\nYou rock once again, pal!\nWe were invited to another great\nrace, with a bunch of cars with steep\nupgrades. The more the merrier.\nLet's drive, these are all serious guys.";
		event_info[16] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $4,000  \n  4 LAPS\n  5\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[17] = "Event 18 - The hunter's club\n\nMessage from Hank:\nYou keep winning. Congratulations.\nIt seems that you are worthy\nof respect. We invited all unbeaten guys,\nand we need to show them who’s boss.\nIt will be like a hunt,\nand a huge prize awaits the winner.";
		event_info[17] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $4,500  \n  2 LAPS\n  5\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[18] = "Event 19 - Rich man JoJo.\n\nMessage from JoJo:\nHey, buddy. I can see you’re proud\nof your little victories.\nI’m telling you… One of my tires costs\nas much as your whole crappy car!\nLet’s go 1 on 1! You’ll be parking\nthat shitbox of yours for good!";
		event_info[18] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: C\n  $4,500  \n  2 LAPS\n  1\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[19] = "Event 20 - 6 Laps of Hell.\n\nMessage from Jason:\nWhoa, buddy! Come along with us.\nThe next race involves fire,\na tight track, and many cars with\nbig guns! So you will need a good car.\nMr.Fego will be watching us!";
		event_info[19] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: B\n  $5,000  \n  6 LAPS\n  5\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[20] = "Event 21 - Mr.Fego is waiting for you.\n\nMessage from Mr.Fego:\nI see you have got a good car.\nIt looks like you're ready\nfor a serious race.\nFor starters I'll test you in 1 on 1 race.\nIf you show me some nice driving,\nI'll invite you in our club of Great Racers!";
		event_info[20] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: B\n  $5,000  \n  4 LAPS\n  1\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[21] = "Event 22 - Elite on the beach.\n\nMessage from Mr.Fego:\nOh well, it seems you are worthy of respect.\nWe drove to the beach and are going\nto have a serious race. If you win,\nyou'll be one of us!";
		event_info[21] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: B\n  $5,000  \n  3 LAPS\n  1\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[22] = "Event 23 - Best of the best.\n\nMessage from Mr.Fego:\nThe race of all the top racers.\nWinner gets the title of\nthe best driver in our club!\nPrepare a car! In this race\nI will be ruthless!";
		event_info[22] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: B\n  $6,000  \n  5 LAPS\n  5\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[23] = "Event 24 - Mystery driver.\n\nMessage from Mr.Fego:\nFriend! Along came some unknown driver.\nHe’s been whipping our asses.\nAnd now he insists on racing with the best!\nAll hope is on you,\notherwise we will be disgraced!\nGet behind the wheel!";
		event_info[23] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: B\n  $6,000  \n  4 LAPS\n  1\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
		event_text[24] = "Event 25 - Great Race.\n\nMessage from Mr.Fego:\nIt is time to defend your title\nand prove that you are the best racer!\nIn this race the craziest will win.\nLet's roll!";
		event_info[24] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n\n  CLASS OF CAR: B\n  $6,000  \n  6 LAPS\n  5\n  ALLOWED\n  ", PlayerPrefs.GetString(RuntimeServices.op_Addition("time_for_event", selected_line.ToString()))), "\n  "), PlayerPrefs.GetString(RuntimeServices.op_Addition("score_for_event", selected_line.ToString())));
	}

	/// <summary>
	/// Restarts the fade and rebuilds every string for the stored language and the current
	/// selected_line. Call it after selected_line changes so the panel shows that event's time and
	/// score.
	/// </summary>
	public virtual void change()
	{
		// Resetting both values makes FixedUpdate ramp the panel from transparent to full opacity
		// over the next 10 ticks.
		alpha = 0f;
		alpha_rel = 0;
		// Only the exact code "rus" selects Russian text; every other value, including an empty
		// one, builds English text.
		if (language == "rus")
		{
			set_text();
		}
		else
		{
			set_text_eng();
		}
	}

	/// <summary>
	/// Has an empty body, so calling it has no effect.
	/// </summary>
	public virtual void Main()
	{
	}
}
