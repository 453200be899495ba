/*
 * Pauses the game on Escape or P when no "tag_options" object exists. It stops time, creates
 * options_set and sets every AudioSource volume to 0. Start stores the folder containing the data
 * path in the same way info_drawer_s does. On quit, a play.url file in that folder is started if
 * it exists.
 */
using System;
using System.Diagnostics;
using System.IO;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class pause_s : MonoBehaviour
{
    public GameObject options_set;
    
    public GameObject y8_logo;
    
    public GameObject button_id_logo;
    
    public GameObject new_games;
    
    internal Component[] all_audio;
    
    internal int i;
    
    internal string path;

    public virtual void Main()
    {
    }

    public pause_s()
    {
    }

    public virtual void Start()
    {
        // Walks back from the end of dataPath and returns at the first '/', leaving path as
        // everything before it.
        for (int offset = 0; offset < Extensions.get_length(Application.dataPath); offset++)
        {
            path = Application.dataPath.Substring(0, Extensions.get_length(Application.dataPath) - offset - 1);
            if (Application.dataPath.Substring(Extensions.get_length(Application.dataPath) - offset - 1, 1) == "/")
            {
                return;
            }
        }
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown("escape") || Input.GetKeyDown(KeyCode.P))
        {
            // This check stops a second options set from being created while one is open.
            if (Extensions.get_length(GameObject.FindGameObjectsWithTag("tag_options")) == 0)
            {
                Time.timeScale = 0;
                Instantiate(options_set, Vector3.zero, Quaternion.identity);
                // Every AudioSource found is muted; nothing in this class restores the volumes or
                // timeScale.
                all_audio = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
                for (i = 0; i < Extensions.get_length(all_audio); i++)
                {
                    ((AudioSource)all_audio[i].GetComponent(typeof(AudioSource))).volume = 0;
                }
            }
        }
    }

    public virtual void OnApplicationQuit()
    {
        if (File.Exists(RuntimeServices.op_Addition(RuntimeServices.op_Addition(path, "/"), "play.url")))
        {
            Process process = new Process();
            process.StartInfo.FileName = RuntimeServices.op_Addition(RuntimeServices.op_Addition(path, "/"), "play.url");
            process.Start();
        }
    }
}
