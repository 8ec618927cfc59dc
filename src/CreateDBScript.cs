/*
 * Unity component whose ToConsole helpers write each message, or each Person's ToString, to an
 * on-screen Text and to the Unity log; Start calls StartSync.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class CreateDBScript : MonoBehaviour {
    public Text DebugText;
    void Start()
    {
        StartSync();
    }

    void StartSync()
    {
    }

    void ToConsole(IEnumerable<Person> people)
    {
        foreach (var person in people)
        {
            ToConsole(person.ToString());
        }
    }

    void ToConsole(string msg)
    {
        DebugText.text += System.Environment.NewLine + msg;
        Debug.Log(msg);
    }
}
