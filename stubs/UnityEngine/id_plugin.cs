// Stand-in for the game's online account and rating plugin (not in the repo): the board is kept in a local file instead of
// the online service, the file rating_board.txt beside the game folder (the folder holding <game>_Data), so that players
// whose game folders sit side by side share one board. It never logs in (button_play_s.was_login stays unsent).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class id_plugin : MonoBehaviour
{
	// This player's entry on the board: its rating name, kept from the start (the F12 cheat wipes PlayerPrefs before it asks for the delete).
	string player;
	bool sent;

	static string board { get { return Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Application.dataPath)), "rating_board.txt"); } }

	void Start()
	{
		player = PlayerPrefs.GetString("rating_name");
	}

	// In the rating level: submits the player's total_score and hands the board, best first, to score_drawer (100 rows at most).
	void Update()
	{
		GameObject drawer = GameObject.Find("score_drawer");
		if (sent || drawer == null) return;
		sent = true;
		List<KeyValuePair<string, int>> rows = Read().Where(r => r.Key != player).ToList();
		if (player != "") rows.Add(new KeyValuePair<string, int>(player, PlayerPrefs.GetInt("total_score")));
		rows = rows.OrderByDescending(r => r.Value).ToList();
		Write(rows);
		foreach (KeyValuePair<string, int> r in rows.Take(100))
		{
			drawer.SendMessage("add_name", r.Key);
			drawer.SendMessage("add_score", r.Value);
		}
		if (player != "") drawer.SendMessage("set_rank", (rows.FindIndex(r => r.Key == player) + 1).ToString());
	}

	void delete_progress()
	{
		Write(Read().Where(r => r.Key != player));
	}

	static IEnumerable<KeyValuePair<string, int>> Read()
	{
		if (!File.Exists(board)) return new KeyValuePair<string, int>[0];
		return File.ReadAllLines(board).Select(l => l.Split('\t')).Where(f => f.Length == 2).Select(f => new KeyValuePair<string, int>(f[0], int.Parse(f[1]))).ToList();
	}

	static void Write(IEnumerable<KeyValuePair<string, int>> rows)
	{
		File.WriteAllLines(board, rows.Select(r => r.Key + "\t" + r.Value).ToList());
	}
}
